/*
 * Runs the branch sampling for one tree. Diameters typed for the branches along the current stem
 * segment become selection probabilities proportional to diameter squared. Pressing check draws
 * one random number per sample to pick which branch each sample follows. rowList and the list view
 * hold the current segment's rows by the same index, while branchList keeps each sample's
 * selection, accumulated probability and weight across segments. A sample that lands on the last
 * row, the segment itself, stays unselected and carries its probability into the next segment
 * after clearButton_Click resets the rows; once every sample is measured, results go to the main
 * form and the database and the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;


namespace rbsForm
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared generator for the per-check draws; NextDouble gives values in [0, 1).
		/// </summary>
		private Random myRand = new Random();
		
		/// <summary>
		/// One draw per sample, indexed like branchList at the time of the check; emptied when the
		/// next segment starts.
		/// </summary>
		private List<double> rand = new List<double>();
		/// <summary>
		/// Rows of the current segment, kept index-for-index with diaLV.Items; every add, delete
		/// and edit changes both and then calls updateCumSum.
		/// </summary>
		private List<RowData> rowList = new List<RowData>();
		/// <summary>
		/// One entry per sample, created in the constructor and kept across segments; checkForHits
		/// reorders it by sampleNum.
		/// </summary>
		private List<Branch> branchList = new List<Branch>(); 

		
		/// <summary>
		/// sumD2, d2, probD2 and cumSum are reset by clearButton_Click; treeWeight is summed and
		/// averaged by displayBranchInfo.
		/// </summary>
		float sumD2, d, d2, probD2, cumSum, treeWeight;
		/// <summary>
		/// Public; read after each weightForm dialog closes as the value entered there, and every
		/// reader rejects a value of zero or below.
		/// </summary>
		public float tempWeight;

		/// <summary>
		/// Number of samples, taken from the main form at construction; equals branchList.Count and
		/// divides the summed expFact values.
		/// </summary>
		int numBranches;

		private System.Windows.Forms.ListView diaLV;
		private System.Windows.Forms.ColumnHeader dC;
		private NumericTextBox diaTB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox randTB1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox randTB2;
		private System.Windows.Forms.TextBox randTB3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox br3CmPrbTB;
		private System.Windows.Forms.TextBox br2CmPrbTB;
		private System.Windows.Forms.TextBox br1CmPrbTB;
		private System.Windows.Forms.Button checkButton;
		private System.Windows.Forms.Button clearButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button weightButton;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox numSelTB;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button topButton;
		private System.Windows.Forms.Button editRowButton;
		private System.Windows.Forms.ColumnHeader brNum;
		private rbsStartForm mainForm;


		public Form1( rbsStartForm mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			this.mainForm = mainForm;
			InitializeComponent();
			// Int32.Parse throws if the main form's sample count text is not an integer, so the
			// form cannot be built without it.
			numBranches = Int32.Parse(mainForm.smplBrnchTB.Text);
			for (int i = 0; i < numBranches; i++)
			{
				branchList.Add(new Branch());
			}
			// Moving to the next segment is only offered after a check has run.
			clearButton.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.diaLV = new System.Windows.Forms.ListView();
			this.dC = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.randTB1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.randTB2 = new System.Windows.Forms.TextBox();
			this.randTB3 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.br3CmPrbTB = new System.Windows.Forms.TextBox();
			this.br2CmPrbTB = new System.Windows.Forms.TextBox();
			this.br1CmPrbTB = new System.Windows.Forms.TextBox();
			this.checkButton = new System.Windows.Forms.Button();
			this.clearButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.weightButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.numSelTB = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.topButton = new System.Windows.Forms.Button();
			this.editRowButton = new System.Windows.Forms.Button();
			this.brNum = new System.Windows.Forms.ColumnHeader();
			this.diaTB = new NumericTextBox();
			this.SuspendLayout();
			// 
			// diaLV
			// 
			this.diaLV.Columns.Add(this.brNum);
			this.diaLV.Columns.Add(this.dC);
			this.diaLV.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.diaLV.FullRowSelect = true;
			this.diaLV.Location = new System.Drawing.Point(84, 3);
			this.diaLV.Name = "diaLV";
			this.diaLV.Size = new System.Drawing.Size(78, 183);
			this.diaLV.TabIndex = 12;
			this.diaLV.View = System.Windows.Forms.View.Details;
			// 
			// dC
			// 
			this.dC.Text = "  d";
			this.dC.Width = 45;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 36);
			this.label1.Text = "Branch Diameter";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// randTB1
			// 
			this.randTB1.Location = new System.Drawing.Point(294, 14);
			this.randTB1.Name = "randTB1";
			this.randTB1.ReadOnly = true;
			this.randTB1.Size = new System.Drawing.Size(38, 23);
			this.randTB1.TabIndex = 14;
			this.randTB1.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(294, -2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "Random #s";
			this.label2.Visible = false;
			// 
			// randTB2
			// 
			this.randTB2.Location = new System.Drawing.Point(338, 14);
			this.randTB2.Name = "randTB2";
			this.randTB2.ReadOnly = true;
			this.randTB2.Size = new System.Drawing.Size(38, 23);
			this.randTB2.TabIndex = 16;
			this.randTB2.Visible = false;
			// 
			// randTB3
			// 
			this.randTB3.Location = new System.Drawing.Point(382, 14);
			this.randTB3.Name = "randTB3";
			this.randTB3.ReadOnly = true;
			this.randTB3.Size = new System.Drawing.Size(38, 23);
			this.randTB3.TabIndex = 17;
			this.randTB3.Visible = false;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(294, 123);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(134, 20);
			this.label3.Text = "Cumulative Probabilities";
			this.label3.Visible = false;
			// 
			// br3CmPrbTB
			// 
			this.br3CmPrbTB.Location = new System.Drawing.Point(381, 139);
			this.br3CmPrbTB.Name = "br3CmPrbTB";
			this.br3CmPrbTB.ReadOnly = true;
			this.br3CmPrbTB.Size = new System.Drawing.Size(38, 23);
			this.br3CmPrbTB.TabIndex = 21;
			this.br3CmPrbTB.Visible = false;
			// 
			// br2CmPrbTB
			// 
			this.br2CmPrbTB.Location = new System.Drawing.Point(337, 139);
			this.br2CmPrbTB.Name = "br2CmPrbTB";
			this.br2CmPrbTB.ReadOnly = true;
			this.br2CmPrbTB.Size = new System.Drawing.Size(38, 23);
			this.br2CmPrbTB.TabIndex = 20;
			this.br2CmPrbTB.Visible = false;
			// 
			// br1CmPrbTB
			// 
			this.br1CmPrbTB.Location = new System.Drawing.Point(293, 139);
			this.br1CmPrbTB.Name = "br1CmPrbTB";
			this.br1CmPrbTB.ReadOnly = true;
			this.br1CmPrbTB.Size = new System.Drawing.Size(38, 23);
			this.br1CmPrbTB.TabIndex = 19;
			this.br1CmPrbTB.Visible = false;
			// 
			// checkButton
			// 
			this.checkButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkButton.Location = new System.Drawing.Point(169, 3);
			this.checkButton.Name = "checkButton";
			this.checkButton.Size = new System.Drawing.Size(109, 20);
			this.checkButton.TabIndex = 25;
			this.checkButton.Text = "Check Segment";
			this.checkButton.Click += new System.EventHandler(this.checkButton_Click);
			// 
			// clearButton
			// 
			this.clearButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.clearButton.Location = new System.Drawing.Point(169, 27);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(109, 20);
			this.clearButton.TabIndex = 29;
			this.clearButton.Text = "Next Segment";
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.deleteButton.Location = new System.Drawing.Point(169, 84);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(109, 20);
			this.deleteButton.TabIndex = 39;
			this.deleteButton.Text = "Delete Branch";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.closeButton.Location = new System.Drawing.Point(17, 154);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(47, 20);
			this.closeButton.TabIndex = 43;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// weightButton
			// 
			this.weightButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.weightButton.Location = new System.Drawing.Point(169, 57);
			this.weightButton.Name = "weightButton";
			this.weightButton.Size = new System.Drawing.Size(109, 20);
			this.weightButton.TabIndex = 47;
			this.weightButton.Text = "Enter Weights";
			this.weightButton.Click += new System.EventHandler(this.weightButton_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 48);
			this.label4.Text = "# Samples Selected";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// numSelTB
			// 
			this.numSelTB.Location = new System.Drawing.Point(27, 125);
			this.numSelTB.Multiline = true;
			this.numSelTB.Name = "numSelTB";
			this.numSelTB.ReadOnly = true;
			this.numSelTB.Size = new System.Drawing.Size(20, 23);
			this.numSelTB.TabIndex = 52;
			this.numSelTB.Text = "0";
			this.numSelTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(296, 43);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 28);
			this.button1.TabIndex = 53;
			this.button1.Text = "show Brnch Info";
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// topButton
			// 
			this.topButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.topButton.Location = new System.Drawing.Point(169, 139);
			this.topButton.Name = "topButton";
			this.topButton.Size = new System.Drawing.Size(109, 20);
			this.topButton.TabIndex = 58;
			this.topButton.Text = "At the Top";
			this.topButton.Click += new System.EventHandler(this.topButton_Click);
			// 
			// editRowButton
			// 
			this.editRowButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.editRowButton.Location = new System.Drawing.Point(169, 108);
			this.editRowButton.Name = "editRowButton";
			this.editRowButton.Size = new System.Drawing.Size(109, 20);
			this.editRowButton.TabIndex = 63;
			this.editRowButton.Text = "Edit Branch";
			this.editRowButton.Click += new System.EventHandler(this.editRowButton_Click);
			// 
			// brNum
			// 
			this.brNum.Text = "#";
			this.brNum.Width = 27;
			// 
			// diaTB
			// 
			this.diaTB.AllowSpace = false;
			this.diaTB.Location = new System.Drawing.Point(17, 38);
			this.diaTB.Name = "diaTB";
			this.diaTB.Size = new System.Drawing.Size(42, 23);
			this.diaTB.TabIndex = 9;
			this.diaTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.ControlBox = false;
			this.Controls.Add(this.editRowButton);
			this.Controls.Add(this.topButton);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.numSelTB);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.weightButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.checkButton);
			this.Controls.Add(this.br3CmPrbTB);
			this.Controls.Add(this.br2CmPrbTB);
			this.Controls.Add(this.br1CmPrbTB);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.randTB3);
			this.Controls.Add(this.randTB2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.randTB1);
			this.Controls.Add(this.diaLV);
			this.Controls.Add(this.diaTB);
			this.Controls.Add(this.label1);
			this.Name = "Form1";
			this.Text = "RBS Branch Form";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		
		private void CheckKeys(System.Object sender, System.Windows.Forms.KeyPressEventArgs e) 
		{ 
			
			// Only the Enter key parses the entry.
			if(e.KeyChar == (char)Keys.Enter)
			{
				string diaText = diaTB.Text;
                
                char[] digits = "1234567890".ToCharArray();
				float dia = 0;
					 
				

					try 
					{  
						dia = float.Parse(diaText);
                        // A value of zero or below, or a text with no digit in it even though
                        // float.Parse accepted it, is refused; with & both sides are always
                        // evaluated.
                        if (diaText.IndexOfAny(digits) >= 0 & dia > 0)
                        {
                            // addDia parses diaTB.Text again, so it has to run before the box is
                            // cleared below.
                            this.addDia(this, EventArgs.Empty);
                           
                        }
                        else
                        {

                            MessageBox.Show("invalid diameter");
                            e.Handled = true;
                            
                        }
                         
					}
					 catch (FormatException )
					 {
                         MessageBox.Show("Diameter is not in a valid format.", diaText); } 
					 catch (OverflowException) { 
                         MessageBox.Show("Diameter is outside the range of a Single.", diaText); }

					 // The entry box is emptied after every Enter, whether the value was added or
					 // rejected.
					 diaTB.Text = string.Empty;
					 diaTB.decimalEntered = false;
                    
              }
                  

		}

		/// <summary>
		/// Appends a row for the diameter in diaTB. The probDi2 and cumSum values stored here are
		/// provisional; updateCumSum then recomputes every row against the new total. Example: with
		/// rows 1 and 2 entered, adding 3 gives d2 = 9, and after the recompute the probabilities
		/// are 1/14, 4/14 and 9/14 with cumulative values 0.071, 0.357 and about 1.0.
		/// </summary>
		private void addDia(System.Object sender, System.EventArgs e)
		{
			d = float.Parse(diaTB.Text);
			d2 = d*d;
			sumD2 += d2;
			probD2 = d2/sumD2;
			cumSum += probD2;
			RowData row = new RowData();
			row.d = d;
			row.d2 = d2;
			row.branchProb = probD2;
			row.cumBrnchPrb = cumSum;
			rowList.Add(row);
			diaLV.Items.Add(new MyListViewItem(rowList[rowList.Count-1]));
			diaLV.EnsureVisible(rowList.Count-1);
			updateCumSum();
			

		}

		/// <summary>
		/// Recomputes sumD2 from every row, then each row's share d2/sumD2 and the running total,
		/// so the last row's cumBrnchPrb is about 1. It also renumbers the first column 1..n and
		/// rewrites the diameter column, which keeps the display right after deletes and edits. The
		/// local cumSum shadows the field.
		/// </summary>
		private void updateCumSum()
		{
			float cumSum = 0;
			sumD2 = 0;
			for (int i = 0; i < diaLV.Items.Count; i++)
			{
				sumD2 += rowList[i].d2;
			}
			for (int i = 0; i < diaLV.Items.Count; i++)
			{
				float d2 = rowList[i].d2;
				float prob = d2/sumD2;
				cumSum += prob;
				rowList[i].branchProb = prob;
				rowList[i].cumBrnchPrb = cumSum;
				diaLV.Items[i].Text = (i+1).ToString();
				diaLV.Items[i].SubItems[1].Text = rowList[i].d.ToString();

			}

		}

		/// <summary>
		/// Runs the draw for the current segment once the user confirms and validateData passes;
		/// editing is locked so the rows cannot change under the drawn numbers.
		/// </summary>
		private void checkButton_Click(object sender, System.EventArgs e)
		{

			System.Windows.Forms.DialogResult result = showYesNoBox("Are you ready to check for hits?  Make sure all diameters are correct as there is no going back.  Check for hits?", "Check for hits?");
			if( result == DialogResult.No)
			{
				return;
			}
			
			if (validateData())
			{



				diaTB.ReadOnly = true;
				deleteButton.Enabled = false;
				editRowButton.Enabled = false;
				checkButton.Enabled = false;
				
				
				//generate a random number for each branch
				for(int i = 0; i < numBranches; i++)
				{
					// Every sample gets a draw, even one already selected; selected samples are
					// skipped in the loop below.
					rand.Add(myRand.NextDouble()); 
				}

				randTB1.Text = (rand[0]).ToString();
				randTB2.Text = (rand[1]).ToString();
				randTB3.Text = (rand[2]).ToString();

				//loop thru row list cum probs, loop thru Branch rand numbers and see if row cumProb > Branch randnumber
				for(int r = 0; r < rowList.Count; r++)
				{
					for(int b = 0; b < numBranches; b++)
					{
						// Rows are visited in order and cumBrnchPrb only rises, so each unselected
						// sample is caught by the first row whose cumulative value exceeds its
						// draw. Example with rows 1, 2, 3: a draw of 0.30 first passes row 2
						// (0.357), selecting the diameter-2 branch with cumProb 4/14; a draw of
						// 0.80 reaches only the last row.
						if (branchList[b].selected == false && rowList[r].cumBrnchPrb > rand[b])
						{
							// A cumProb of zero means no probability yet, so the first hit assigns
							// and later segments multiply: 4/14 here after 9/14 in an earlier
							// segment gives 36/196.
							if (branchList[b].cumProb > 0)
							{
								branchList[b].cumProb *= rowList[r].branchProb;
							}
							else
							{
								branchList[b].cumProb = rowList[r].branchProb;
							}
							// A hit on the last row is not a selection: the sample keeps following
							// the stem and only its cumProb changes.
							if(r != rowList.Count-1)
							{
								branchList[b].selected = true;
								branchList[b].d = rowList[r].d;
								branchList[b].segNum = r+1;
								// numSelTB doubles as the sample counter; each new selection gets
								// the next count as its sampleNum.
								numSelTB.Text = (Int32.Parse(numSelTB.Text) + 1).ToString();
								branchList[b].sampleNum = Int32.Parse(numSelTB.Text);
							}

							br1CmPrbTB.Text = (branchList[0].cumProb).ToString();
							br2CmPrbTB.Text = (branchList[1].cumProb).ToString();
							br3CmPrbTB.Text = (branchList[2].cumProb).ToString();

						}
						
					}
						

				}
				
				
				
				bool hit = checkForHits();
				if (! hit)
				{
					MessageBox.Show("Sorry, no hits for this segment");
				}
				// May finish and close the form if every sample is already measured.
				checkIfFinished();

				// With every sample selected nothing is left to follow up the stem, so moving on
				// is not enabled and finishing at the top is disabled.
				if (! checkIfAllSelected())
				{
					clearButton.Enabled = true;
				}
				else
				{
					topButton.Enabled = false;
					editRowButton.Enabled = false;
				}

				// With no hit the form moves on to the next segment by itself, though
				// clearButton_Click still asks for confirmation.
				if (! hit)
				{
					clearButton_Click(this, e);
				}
			}
		}

		private void clearButton_Click(object sender, System.EventArgs e)
		{
			
			string message = "Clear all diameters and move to next segment? NOTE: don't do this if at the top!";
			string caption = "Move to next segment?";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2); 
			if (result == DialogResult.Yes)
			{
				// Per-segment state is reset, but branchList is kept, so selections and
				// accumulated cumProb carry over to the next segment. The rows of branches
				// selected so far leave the list, so those branches wait for their weights.
				diaLV.Items.Clear();
				rowList.Clear();
				for(int i = 0; i < branchList.Count; i++)
				{
					branchList[i].wait = branchList[i].selected;
				}
				
				sumD2 = 0;
				d2 = 0;
				probD2 = 0;
				cumSum = 0;
				tempWeight = 0;
				rand.Clear();
				// The main form's tree weight is zeroed too.
				mainForm.treeWeight = 0;
				 
				checkButton.Enabled = true;
				clearButton.Enabled = false;
				diaTB.ReadOnly = false;
				deleteButton.Enabled = true;
				editRowButton.Enabled = true;
				diaTB.Focus();
				
				
			}

			


		}

		/// <summary>
		/// A hit is a sample that is selected but neither measured nor waiting, which after
		/// clearButton_Click means one selected in the current segment; its row segNum-1 is
		/// highlighted and all hits are listed in one message box.
		/// </summary>
		private bool checkForHits()
		{
			bool hit = false;
			String msg = "";

			for(int i = 0; i < branchList.Count; i++)
			{
				if (branchList[i].selected && ! branchList[i].measured && ! branchList[i].wait)
				{
					hit = true;
					diaLV.Items[branchList[i].segNum-1].Selected = true;
						diaLV.EnsureVisible(branchList[i].segNum-1);

                    msg += "Selected branch #" + (branchList[i].segNum).ToString() + "    Diameter = " + (branchList[i].d).ToString() + "\n\n";
							
				  }
			}
            // Sorting by sampleNum puts branchList in selection order; later index-based code,
            // including the number written by insertBranchData, sees this order.
            if (hit)
            {
                //sort branchlist by sample number
                branchList.Sort(delegate(Branch b1, Branch b2) { return b1.sampleNum.CompareTo(b2.sampleNum); });
                string caption = "Sample Branch Selected!";
                MessageBox.Show(msg,caption);
            }

					
			return hit;

		}

		/// <summary>
		/// Asks for the weight of branchList[i] in a modal weightForm and reads the answer from
		/// tempWeight. On zero or below the sample stays unmeasured and checkForHits redisplays the
		/// pending hits; otherwise weight and measured are set and calcExpFact runs on the branch.
		/// </summary>
		private void displayWtForm(int i)
		{
			string message = "Selected branch #" + (branchList[i].segNum).ToString() + "\n\nDiameter = " + (branchList[i].d).ToString();
			weightForm frmWt = new weightForm(this, message, (branchList[i].sampleNum).ToString());
			frmWt.ShowDialog();
						
			if (tempWeight <= 0)
			{
				MessageBox.Show("invalid branch weight");
				this.checkForHits();
				return;
			}
			branchList[i].weight = tempWeight;
			branchList[i].measured = true;
			branchList[i].calcExpFact();
			diaTB.Focus();

		}

		/// <summary>
		/// When no sample is left unmeasured, shows the summary, passes treeWeight to the main form
		/// before its insertTreeData, writes the branch rows and closes this form.
		/// </summary>
		private void checkIfFinished()
		{
			// check if all branches measured, if so display TreeWt box
			bool allMeasured = true;
			for(int i = 0; i < branchList.Count; i++)
			{
				if(branchList[i].measured == false)
				{
					allMeasured = false;
				}
			}

			if(allMeasured)
			{
				displayBranchInfo();
                mainForm.treeWeight = treeWeight;
				mainForm.insertTreeData();
				insertBranchData();

				this.Close();
				
			}

		}

		/// <summary>
		/// True when every sample has been selected, either on a branch or at the top.
		/// </summary>
		private bool checkIfAllSelected()
		{
			// check if all branches selected
			bool allSelected = true;
			for(int i = 0; i < branchList.Count; i++)
			{
				if(branchList[i].selected == false)
				{
					allSelected = false;
				}
			}

			return allSelected;
		}

		/// <summary>
		/// Builds a table of diameter, weight and rounded expFact per sample and sets treeWeight to
		/// the mean expFact, rounded. Example: 1200, 1500 and 900 over 3 samples give 3600 / 3 =
		/// 1200. Math.Round rounds halves to even, so 1200.5 becomes 1200. treeWeight is added to
		/// rather than reset; checkIfFinished calls this right before Close.
		/// </summary>
		private void displayBranchInfo()
		{
			string s = "Branch#    Dia   Weight   ExpFactor   \n";
			for (int i = 0; i < branchList.Count; i++)
			{
				s += 
					"    " + (i+1).ToString() + "            " 
					+ ((float)Math.Round(branchList[i].d, 1)).ToString()
					+ "      " + ((float)Math.Round(branchList[i].weight, 1)).ToString()
					+ "         " + ((float)Math.Round(branchList[i].expFact)).ToString()
					 + "\n"; 
				 treeWeight +=  branchList[i].expFact;

			}

			treeWeight = (float)Math.Round(treeWeight/numBranches);
			s += "\nTotal Tree Weight = " + treeWeight.ToString();
            MessageBox.Show(s, "Branch Info");
			
		}



		/// <summary>
		/// Removes the selected row from the list view and rowList at the same index, then
		/// recomputes probabilities; with no row selected, SelectedIndices[0] throws
		/// ArgumentOutOfRangeException, reported as an invalid selection.
		/// </summary>
		private void deleteButton_Click(object sender, System.EventArgs e)	
		{
			try
			{

				ListView.SelectedIndexCollection indexes=diaLV.SelectedIndices;
				int index=indexes[0];
				diaLV.Items.RemoveAt(index);
				rowList.RemoveAt(index);
			
			//update cumProb
				updateCumSum();
				diaTB.Focus();
			}
			catch (ArgumentOutOfRangeException)
			{
				MessageBox.Show("Invalid row selection");
			}
		
		}

		/// <summary>
		/// Replaces the selected row's diameter with the value entered in a weightForm, read from
		/// tempWeight. The probabilities are zeroed and rebuilt by updateCumSum, which also
		/// rewrites both list columns.
		/// </summary>
		private void editRow()
		{
			try
			{

				ListView.SelectedIndexCollection indexes=diaLV.SelectedIndices;
				int index=indexes[0];
				
			//call weightform to edit diameter
				string message = "Enter new branch diameter";
				weightForm frmWt = new weightForm(this, message);
				frmWt.ShowDialog();
				if (tempWeight <= 0)
				{
					MessageBox.Show("invalid diameter");
					return;
				}
				diaLV.Items[index].SubItems[0].Text = tempWeight.ToString();
				rowList[index].d = tempWeight;
				rowList[index].d2 = tempWeight*tempWeight;
				rowList[index].branchProb = 0;
				rowList[index].cumBrnchPrb = 0;

				// Reset so a later dialog does not read this value as its own answer.
				tempWeight = 0;
				updateCumSum();
				diaTB.Focus();
			}
			catch (ArgumentOutOfRangeException)
			{
				MessageBox.Show("Invalid row selection");
			}
		}

	

		/// <summary>
		/// Closes without writing any branch rows, and only after confirmation.
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{

			System.Windows.Forms.DialogResult result = showYesNoBox("CAUTION! All samples not collected! Close current form and return to Main form?", "Are you sure?");
			if( result == DialogResult.No)
			{
				return;
			}
			Close();

		}

		/// <summary>
		/// Returns false on an empty list. Each row except the last is queried when outside 0.1 to
		/// 4, and the last row, the segment, when under 2; the user may accept each value, and
		/// every rejected row is highlighted. All prompts are shown even after a rejection.
		/// </summary>
		private bool validateData()
		{
			bool valid = true;

			if (rowList.Count == 0)
			{
				MessageBox.Show("No diameters entered");
				return false;
			}
			//check diameters are less than 4 cm; 
			for (int i = 0; i < rowList.Count - 1; i++ )
			{
				if (rowList[i].d > 4 || rowList[i].d < 0.1)
				{
					string message = "Branch #" + (i + 1) + " has diameter = " + rowList[i].d + "  Is this acceptable?";
					string caption = "Diameter possibly out of range";
					MessageBoxButtons buttons = MessageBoxButtons.YesNo;
					DialogResult result;
					result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if (result == DialogResult.No)
					{
						valid = false;
						diaLV.Items[i].Selected = true;
						diaLV.EnsureVisible(i);
						
					}
				}
			}
			//check last diameter > 2; if not alert

			if ( rowList[rowList.Count - 1].d < 2)
			{
					string message = "Segment diameter is  less than 2.  Ok?";
					string caption = "Diameter possibly out of range";
					MessageBoxButtons buttons = MessageBoxButtons.YesNo;
					DialogResult result;
					result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					if (result == DialogResult.No)
					{
						valid = false;
						diaLV.Items[diaLV.Items.Count-1].Selected = true;
						diaLV.EnsureVisible(diaLV.Items.Count-1);

					}
						
			}

			return valid;
		}

		/// <summary>
		/// Offers weight entry for every selected, unmeasured sample in branchList order. Waiting
		/// samples come from earlier segments and have no row in the current list, so only the
		/// others are highlighted.
		/// </summary>
		private void weightButton_Click(object sender, System.EventArgs e)
		{

			for(int i = 0; i < branchList.Count; i ++)
			{
				if (branchList[i].selected && ! branchList[i].measured)
				{
					
					string message = "Enter weight for sample " + branchList[i].sampleNum + "?";
					string caption = "Enter sample weight?";
					MessageBoxButtons buttons = MessageBoxButtons.YesNo;
					DialogResult result;
					result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2); 
					if (result == DialogResult.Yes)
					{
						if (! branchList[i].wait)
						{
							diaLV.Items[branchList[i].segNum-1].Selected = true;
							diaLV.EnsureVisible(branchList[i].segNum-1);
						}

						displayWtForm(i);
						// Checked after each weight, so the form can close as soon as the last
						// sample is measured.
						checkIfFinished();

					}
				}
			}


		}
		/// <summary>
		/// Reads the first three entries of branchList directly.
		/// </summary>
		private void showBranchInfo()
		{
			string b1 = "Brnch 1 d = " + branchList[0].d + " sel = " + branchList[0].selected + " meas = " + branchList[0].measured + "\n";
			string b2 = "Brnch 2 d = " + branchList[1].d + " sel = " + branchList[1].selected + " meas = " + branchList[1].measured + "\n";
			string b3 = "Brnch 3 d = " + branchList[2].d + " sel = " + branchList[2].selected + " meas = " + branchList[2].measured;
			MessageBox.Show(b1 + b2 + b3);

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.showBranchInfo();
		}


		private void insertBranchData()
		{


			SQLiteConnection sqlc = mainForm.OpenDB();

			// All branch rows are written in one transaction with one command whose positional
			// parameters are added in the same order as the ? placeholders.
			using (SQLiteTransaction tran = sqlc.BeginTransaction())
			{
				using (SQLiteCommand command = new SQLiteCommand(sqlc))
				{
					SQLiteParameter numberParam = new SQLiteParameter();
					SQLiteParameter diameterParam = new SQLiteParameter();
					SQLiteParameter weightParam = new SQLiteParameter();
					SQLiteParameter expFactParam = new SQLiteParameter();
					SQLiteParameter idParam = new SQLiteParameter();
					SQLiteParameter tIDParam = new SQLiteParameter();
					SQLiteParameter createdParam = new SQLiteParameter();

					command.CommandText = "INSERT INTO branch (number, diameter, weight, expFact, notes, id, tID, created) VALUES(?,?,?,?,'no notes for now',?,?,?);";
					command.Parameters.Add(numberParam);
					command.Parameters.Add(diameterParam);
					command.Parameters.Add(weightParam);
					command.Parameters.Add(expFactParam);
					command.Parameters.Add(idParam);
					command.Parameters.Add(tIDParam);
					command.Parameters.Add(createdParam);

					// id, tID and created are the same for every row; only the per-sample values
					// change in the loop.
					idParam.Value = Convert.ToString(mainForm.locRowID);
					tIDParam.Value = Convert.ToString(mainForm.treeID);
					createdParam.Value = DateTime.Now.ToString();

					for (int count = 0; count < branchList.Count; count++)
					{
						// number is the 1-based position in branchList, which is sampleNum order
						// after a hit sort.
						numberParam.Value = (count + 1);
						diameterParam.Value = branchList[count].d.ToString();
						weightParam.Value = branchList[count].weight.ToString();
						expFactParam.Value = branchList[count].expFact.ToString();
						command.ExecuteNonQuery();
					}
				}
				tran.Commit();
			}
			sqlc.Close();
		}
		/// <summary>
		/// Yes/No question box with No as the default button, so pressing Enter answers No.
		/// </summary>
		public static DialogResult showYesNoBox( string text, string caption)
		{
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;

			result = MessageBox.Show(text, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			return result;
		}

		

		/// <summary>
		/// Finishes the tree at the last row entered. After confirmation and a positive top weight,
		/// each sample neither selected nor measured gets that row's diameter and the same top
		/// weight and is counted in numSelTB; checkIfFinished may then save and close. Samples
		/// selected on branches but not yet weighed still block finishing.
		/// </summary>
		private void atTheTop()
		{
			if (rowList.Count == 0)
			{
				MessageBox.Show("No diameters entered");
				return;
			}
			System.Windows.Forms.DialogResult result = showYesNoBox("At top of tree?  Finish tree with last segment diameter?", "Are you sure?");
			if( result == DialogResult.No)
			{
				return;
			}
			
			//call weightform to enter the weight of the top
			string message = "Top of tree is last sample." + "\n\nDiameter = " + (rowList[rowList.Count-1].d).ToString();
			weightForm frmWt = new weightForm(this, message, "Top of tree");
			frmWt.ShowDialog();
						
			if (tempWeight <= 0)
			{
				MessageBox.Show("invalid branch weight");
				return;
			}

			//set selected & measured boolean true and complete info for non selected branches; then check if all measured
			for(int i = 0; i < branchList.Count; i++)
			{
				// Every branch still following the stem is given the top diameter and the single
				// top weight, and the top row's probability is multiplied into its cumProb, or
				// assigned while it has none yet, as in checkButton_Click.
				if (branchList[i].selected != true && branchList[i].measured != true)
				{
					branchList[i].d = rowList[rowList.Count-1].d;
					branchList[i].cumProb = (branchList[i].cumProb > 0 ? branchList[i].cumProb : 1) * rowList[rowList.Count-1].branchProb;
					branchList[i].selected = true;
					branchList[i].weight = tempWeight;
					branchList[i].measured = true;
					branchList[i].calcExpFact();
					branchList[i].segNum = rowList.Count-1;
					numSelTB.Text = (Int32.Parse(numSelTB.Text) + 1).ToString();
				
				}
			}
			checkIfFinished();

		}
		private void topButton_Click(object sender, System.EventArgs e)
		{
			this.atTheTop();
		}

		private void editRowButton_Click(object sender, System.EventArgs e)
		{
			this.editRow();
		}
		

	}

}
