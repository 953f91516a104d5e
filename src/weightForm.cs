/*
 * Shows a message over a numeric box and an OK button, and passes the number back by setting a
 * field on the Form1 given at construction instead of returning it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace rbsForm
{
	/// <summary>
	/// Modal prompt for one number. OK, or Enter, writes it to the calling form's tempWeight and
	/// closes; a box that doesn't parse writes 0.
	/// </summary>
	public class weightForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label messageLabel;
		private NumericTextBox weightTB;
		private System.Windows.Forms.Button okButton;
		private Form1 branchForm;

		public weightForm(Form1 branchForm, string message)
		{
			this.branchForm = branchForm;
			// This must run before the label text is set, because it is what creates messageLabel.
			InitializeComponent();
			messageLabel.Text = message;
		}

		public weightForm(Form1 branchForm, string message, string sample) : this(branchForm, message)
		{
			// This is set after the chained constructor has run, so it replaces the title that the
			// designer code set.
			this.Text = sample;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			float weight;
			float.TryParse(weightTB.Text, out weight);
			branchForm.tempWeight = weight;
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.weightTB = new NumericTextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(3, 3);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(230, 80);
			// 
			// weightTB
			// 
			this.weightTB.AllowSpace = false;
			this.weightTB.Location = new System.Drawing.Point(3, 90);
			this.weightTB.Name = "weightTB";
			this.weightTB.Size = new System.Drawing.Size(80, 23);
			this.weightTB.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(100, 90);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(72, 24);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// weightForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 125);
			this.ControlBox = false;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.weightTB);
			this.Controls.Add(this.messageLabel);
			this.Name = "weightForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "weightForm";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
