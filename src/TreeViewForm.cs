/*
 * Shows every row of the treeView table in an editable grid and writes the edits back to the
 * database when the form closes. The constructor fills a DataTable through an SQLite adapter,
 * using the connection string of the rbsStartForm it is given. It binds the table to the grid
 * through a BindingSource and keeps the adapter and table for the closing handler. The Close
 * button only closes the form, which fires that save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

namespace rbsForm
{
	public class TreeViewForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.Button button1;
		
		private rbsStartForm mainForm;
		private SQLiteDataAdapter adapter;
		private DataTable dataTable;
		
		public TreeViewForm(rbsStartForm mainForm)
		{
			this.mainForm = mainForm;
			
			InitializeComponent();
			string sqlString = "SELECT * from treeView";
			
			//creates the adapter from our query string and the connection string
			adapter = new SQLiteDataAdapter(sqlString, mainForm.sqlConnectionString);
			//used to update table
			SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
			
			// data table to hold the retrieved view
			dataTable = new DataTable();
			
			//fills the data table object with the rows we have retrieved via our query
			adapter.Fill(dataTable);
			
			//attaches the results to the binding source
			bindingSource1.DataSource = dataTable;
			
			//data grid is bound to the binding source
			dataGrid1.DataSource = bindingSource1;
		}

		private void TreeViewForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			//writes the grid's edits of the data table back to the database
			bindingSource1.EndEdit();
			// Update relies on the insert, update and delete commands that the
			// SQLiteCommandBuilder made in the constructor derives from the SELECT, so that
			// builder must stay attached to this adapter.
			adapter.Update(dataTable);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Closing raises FormClosing, so the button path and the window's own close both save
			// the edits.
			this.Close();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
    	{
    		this.components = new System.ComponentModel.Container();
    		this.dataGrid1 = new System.Windows.Forms.DataGrid();
    		this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
    		this.button1 = new System.Windows.Forms.Button();
    		((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
    		this.SuspendLayout();
    		// 
    		// dataGrid1
    		// 
    		this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
    		this.dataGrid1.Location = new System.Drawing.Point(0, 3);
    		this.dataGrid1.Name = "dataGrid1";
    		this.dataGrid1.Size = new System.Drawing.Size(302, 178);
    		this.dataGrid1.TabIndex = 0;
    		// 
    		// button1
    		// 
    		this.button1.Location = new System.Drawing.Point(5, 185);
    		this.button1.Name = "button1";
    		this.button1.Size = new System.Drawing.Size(77, 24);
    		this.button1.TabIndex = 1;
    		this.button1.Text = "Close";
    		this.button1.Click += new System.EventHandler(this.button1_Click);
    		// 
    		// TreeViewForm
    		// 
    		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
    		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    		this.AutoScroll = true;
    		this.ClientSize = new System.Drawing.Size(638, 455);
    		this.Controls.Add(this.button1);
    		this.Controls.Add(this.dataGrid1);
    		this.Name = "TreeViewForm";
    		this.Text = "TreeViewForm";
    		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TreeViewForm_FormClosing);
    		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
    		((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
    		this.ResumeLayout(false);
    	}
		#endregion
	}
}
