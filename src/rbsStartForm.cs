/*
 * Main entry form: it fills the region, forest and species drop-downs from SQLite lookup tables,
 * validates the location and tree fields, and stores a location row before opening Form1 for
 * branch entry. Row ids read back through last_insert_rowid are kept in public fields, and Form1
 * receives this form. After Form1's dialog returns, the location inputs are locked, so later trees
 * reuse the same location row until New Location unlocks them and resets locRowID. Each database
 * method opens its own connection through OpenDB.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace rbsForm
{
    public class rbsStartForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// TreeViewForm builds its adapter from this same public field.
        /// </summary>
        public string sqlConnectionString = @"Data Source=\Program Files\rbsDataForm\rbsData.s3db";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays -1 until insertLocData stores the new location's rowid; newLocButton_Click resets
        /// it, and insertTreeData writes it as lID.
        /// </summary>
        public int locRowID = -1;
        /// <summary>
        /// Stays -1 until insertTreeData stores the new tree's rowid; clearTreeData sets it back to
        /// -1.
        /// </summary>
        public int treeID = -1;
        /// <summary>
        /// Not assigned in this form; insertTreeData writes whatever value it holds, which is 0
        /// until something sets it.
        /// </summary>
        public float treeWeight;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private NumericTextBox dbhTB;
        private System.Windows.Forms.ComboBox speciesCB;
        private NumericTextBox heightTB;
        private NumericTextBox ht2liveTB;
        private System.Windows.Forms.TextBox notesTB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button branchButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button treeViewButton;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox smplBrnchTB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox locTB;
        private System.Windows.Forms.TextBox crewTB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox distTB;
        private System.Windows.Forms.Button newLocButton;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox regionCB;
        private System.Windows.Forms.ComboBox forestCB;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// While true, the next valid branch click inserts a location row first; lockLoc sets it
        /// false and New Location sets it true again.
        /// </summary>
        private bool isNewLocation = true;

        public rbsStartForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
         }
        
        private void rbsStartForm_Load(object sender, EventArgs e)
        {
            fillCB("select number from regions", this.regionCB);
            fillCB("select number from forests", this.forestCB);
            fillCB("select number from species", this.speciesCB);
            // These indexes need at least six regions and five forests loaded, or setting
            // SelectedIndex throws ArgumentOutOfRangeException.
            regionCB.SelectedIndex = 5;
            forestCB.SelectedIndex = 4;

        }

        /// <summary>
        /// Runs the query on a fresh connection and adds the first column of each row as text to
        /// the given box, appending to any items already there.
        /// </summary>
        private void fillCB(string strSQL, ComboBox inBox)
        {
            SQLiteConnection sqlc = OpenDB();
            using (sqlc)
            {
                using (SQLiteCommand sqlComm = sqlc.CreateCommand())
                {
                    sqlComm.CommandText = strSQL;
                    sqlComm.CommandType = System.Data.CommandType.Text;

                    //get data stream
                    SQLiteDataReader reader = sqlComm.ExecuteReader();

                    //write each line of data stream
                    if (reader.HasRows == true)
                    {
                        while (reader.Read())
                        {
                            // GetInt32(0) reads the first column as an integer, so a stored 3
                            // becomes the item "3"; insertLocData later passes that text back as a
                            // parameter.
                            inBox.Items.Add(reader.GetInt32(0).ToString());
                        }
                    }
                    else MessageBox.Show("No rows found.");
                    reader.Close();
                    sqlc.Close();
                }
            }
        }

        private void branchButton_Click(object sender, EventArgs e)
        {
            //run form 1
            if (validateData())
            {
                // Only the first tree of a location inserts a location row; lockLoc after the
                // dialog sets isNewLocation false, so later trees keep the same locRowID.
                if (isNewLocation == true)
                    insertLocData();
                Form1 BranchData = new Form1(this);
                // ShowDialog blocks until Form1 closes, so lockLoc and clearTreeData run only
                // after branch entry ends.
                BranchData.ShowDialog();
                lockLoc();
                clearTreeData();
            }
            
            
        }

        /// <summary>
        /// Insert Location Data
        /// </summary>
        private void insertLocData()
        {
            // Receives the result of the batch's trailing SELECT last_insert_rowid(), the rowid of
            // the location just inserted on this same connection; after the using blocks it is
            // parsed into locRowID, so a returned 12 gives 12.
            object id;
            SQLiteConnection sqlc = OpenDB(); 
            using (sqlc)
            {
                using (SQLiteCommand sqlComm = sqlc.CreateCommand()) 
                {
                    string insertStrLoc = "INSERT INTO location (region, forest,district,location,crew, created, notes) VALUES(" +
                        "@region, @forest, @district, @location, @crew, @created, @notes);" +
                        "SELECT last_insert_rowid() AS id;";
                    
                    //insert statement
                    sqlComm.CommandText = insertStrLoc;
                    sqlComm.CommandType = System.Data.CommandType.Text;
                    // SelectedItem is known to be non-null here because validateData checked
                    // region and forest before this runs.
                    sqlComm.Parameters.AddWithValue("@region", regionCB.SelectedItem.ToString());
                    sqlComm.Parameters.AddWithValue("@forest", forestCB.SelectedItem.ToString());
                    sqlComm.Parameters.AddWithValue("@district", distTB.Text);
                    sqlComm.Parameters.AddWithValue("@location", locTB.Text);
                    sqlComm.Parameters.AddWithValue("@crew", crewTB.Text);
                    // The timestamp is stored as text in the current culture's format.
                    sqlComm.Parameters.AddWithValue("@created", DateTime.Now.ToString());
                    sqlComm.Parameters.AddWithValue("@notes", notesTB.Text);

                    //get data stream
                    id = sqlComm.ExecuteScalar();


                    sqlc.Close();
                }
            }
            //return id
            locRowID = int.Parse(id.ToString());
            
        }

        /// <summary>
        /// Insert Tree Data
        /// </summary>
        public void insertTreeData()
        {
            object id;
            SQLiteConnection sqlc = OpenDB(); 
            using (sqlc)
            {
                using (SQLiteCommand sqlComm = sqlc.CreateCommand()) 
                {
                    //get device name
                    string deviceName = System.Net.Dns.GetHostName();

                    // Same pattern as insertLocData: insert, then read the new rowid in the same
                    // command and parse it into treeID.
                    string insertStrTree = "INSERT INTO tree (species, dbh, totalHt, ht2live, weight, notes, created, deviceName,lID) VALUES(" +
                        "@species, @dbh, @totalHt, @ht2live, @weight, @notes, @created, @deviceName, @lID);" +
                        "SELECT last_insert_rowid() AS id;";
                    
                    //insert statement
                    sqlComm.CommandText = insertStrTree;
                    sqlComm.CommandType = System.Data.CommandType.Text;
                    sqlComm.Parameters.AddWithValue("@species", speciesCB.SelectedItem.ToString());
                    // DBH and the two heights are stored as the raw text; their range checks are
                    // in validateData, which this method does not call.
                    sqlComm.Parameters.AddWithValue("@dbh", dbhTB.Text);
                    sqlComm.Parameters.AddWithValue("@totalHt", heightTB.Text);
                    sqlComm.Parameters.AddWithValue("@ht2live", ht2liveTB.Text);
                    sqlComm.Parameters.AddWithValue("@weight", treeWeight.ToString());
                    sqlComm.Parameters.AddWithValue("@notes", notesTB.Text);
                    sqlComm.Parameters.AddWithValue("@created", DateTime.Now.ToString());
                    sqlComm.Parameters.AddWithValue("@deviceName", deviceName);
                    // Links the tree to its location row; this is -1 if no location has been
                    // inserted since start or since New Location.
                    sqlComm.Parameters.AddWithValue("@lID", locRowID.ToString());

                    //get data stream
                    id = sqlComm.ExecuteScalar();


                    sqlc.Close();
                }
            }
            //return id
           treeID = int.Parse(id.ToString());
            
        }

        /// <summary>
        /// Opens Connection to the Database
        /// </summary>
        public SQLiteConnection OpenDB()
        {
            // Each call opens a new connection that the caller owns and must dispose; an
            // SQLiteException shows its text and returns null, while other exception types
            // propagate.
            try
            {
                SQLiteConnection sqlc = new SQLiteConnection(sqlConnectionString);
                sqlc.Open(); //open the connection
                return sqlc; 
            }
            catch (SQLiteException er)
            {
                MessageBox.Show(er.ToString(), "ALARM");
                return null;
            }
        }

        /// <summary>
        /// Close Button Follows User Confirmation
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closes only on a Yes answer, and closeButton is the only close control here because
            // InitializeComponent turns ControlBox off.
            if (Form1.showYesNoBox("Do you really want to quit?", "Quit?") == DialogResult.Yes)
                this.Close();
        }

        /// <summary>
        /// Validates Tree Data
        /// </summary>
        private bool validateData()
        {
            // Checks run in field order; the first failure shows one message, focuses that control
            // and returns false, so later fields are not checked on that click.
            if (regionCB.SelectedItem == null || regionCB.SelectedItem.ToString().Length < 1)
            {
                MessageBox.Show("Invalid value for Region");
                regionCB.Focus();
                return false;
            }
            if (forestCB.SelectedItem == null || forestCB.SelectedItem.ToString().Length < 1)
            {
                MessageBox.Show("Invalid value for Forest");
                forestCB.Focus();
                return false;
            }
            if (distTB.Text.Length < 1)
            {
                MessageBox.Show("Invalid value for District");
                distTB.Focus();
                return false;
            }
            if (locTB.Text.Length < 1)
            {
                MessageBox.Show("Invalid value for Location");
                locTB.Focus();
                return false;
            }
            if (crewTB.Text.Length < 1)
            {
                MessageBox.Show("Invalid value for Crew");
                crewTB.Focus();
                return false;
            }
            int sampleBranches;
            // The count must parse as an integer and be at least 3; "2" or "abc" fail, "3" passes,
            // and there is no upper bound.
            if (!int.TryParse(smplBrnchTB.Text, out sampleBranches) || sampleBranches < 3)
            {
                MessageBox.Show("Invalid value for # sample branches.");
                smplBrnchTB.Focus();
                return false;
            }
            if (speciesCB.SelectedItem == null || speciesCB.SelectedItem.ToString().Length < 1)
            {
                MessageBox.Show("Invalid value for Species");
                speciesCB.Focus();
                return false;
            }
            // Text that float.TryParse cannot read, such as empty text or a lone decimal point,
            // shows the message too.
            float dbh, height, ht2live;
            // DBH must lie from 2 to 99 inclusive: 1.5 fails, 2 passes, 99.5 fails; parsing
            // follows the current culture.
            if (!float.TryParse(dbhTB.Text, out dbh) || dbh < 2.0 || dbh > 99.0)
            {
                MessageBox.Show("Invalid value for DBH");
                dbhTB.Focus();
                return false;
            }
            // Height must lie from 2 to 200 inclusive.
            if (!float.TryParse(heightTB.Text, out height) || height < 2.0 || height > 200.0)
            {
                MessageBox.Show("Invalid value for Height");
                heightTB.Focus();
                return false;
            }
            // Height has already passed its check above, so height holds its value here.
            if (!float.TryParse(ht2liveTB.Text, out ht2live) || ht2live < 2.0 || ht2live > 200.0 || ht2live >= height)
            {
                // Reached when ht2live is unreadable, outside 2 to 200, or not below height; for
                // example, height 50 with ht2live 50 fails and 49.9 passes.
                MessageBox.Show("Invalid value for Height to Live");
                ht2liveTB.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears Data Controls relevant to each tree
        /// </summary>
        private void clearTreeData()
        {
            // Index -1 clears the species choice so validateData requires a new one; location
            // fields and smplBrnchTB keep their values for the next tree.
            speciesCB.SelectedIndex = -1;
            treeID = -1;
            dbhTB.Text = "";
            heightTB.Text = "";
            ht2liveTB.Text = "";
            notesTB.Text = "";
            dbhTB.decimalEntered = false;
            heightTB.decimalEntered = false;
            ht2liveTB.decimalEntered = false;
            //clear fields relevant to new tree and set focus to a certain control
            
            speciesCB.Focus();
        }

        /// <summary>
        /// Shows Tree View
        /// </summary>
        private void treeViewButton_Click(object sender, EventArgs e)
        {
            // The form gets this instance for its connection string; ShowDialog blocks until it
            // closes, which is when its grid edits are saved.
            TreeViewForm treeData = new TreeViewForm(this);
            treeData.ShowDialog();
        }

        //newLoc: region, forest,district,location,crew, created, notes
        private void newLocButton_Click(object sender, EventArgs e)
        {
            // Reopens the location inputs and resets locRowID so the next branch click inserts a
            // fresh location row rather than reusing the old id.
            this.forestCB.Enabled = true;
            this.distTB.ReadOnly = false;
            this.locTB.ReadOnly = false;
            this.crewTB.ReadOnly = false;
            this.regionCB.Enabled = true;
            isNewLocation = true;
            locRowID = -1;
            this.regionCB.Focus();
        }

        private void lockLoc()
        {
            // Disabling the combos and making the text boxes read-only keeps the shown location
            // values matching the row in locRowID until New Location.
            this.forestCB.Enabled = false;
            this.distTB.ReadOnly = true;
            this.locTB.ReadOnly = true;
            this.crewTB.ReadOnly = true;
            this.regionCB.Enabled = false;
            isNewLocation = false;
        }

        #region Windows Form Designer generated code
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates, places and sizes the controls and wires the Load and button Click handlers;
        /// rbsStartForm_Load fills the drop-downs only after this has run.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.speciesCB = new System.Windows.Forms.ComboBox();
            this.notesTB = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.branchButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.treeViewButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.smplBrnchTB = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.locTB = new System.Windows.Forms.TextBox();
            this.crewTB = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.distTB = new System.Windows.Forms.TextBox();
            this.newLocButton = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.regionCB = new System.Windows.Forms.ComboBox();
            this.forestCB = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ht2liveTB = new NumericTextBox();
            this.heightTB = new NumericTextBox();
            this.dbhTB = new NumericTextBox();
            System.Windows.Forms.Label label12;
            label12 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label12
            // 
            label12.Location = new System.Drawing.Point(74, 2);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(46, 19);
            label12.Text = "Forest";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-1, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 20);
            this.label2.Text = "Species";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(68, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 18);
            this.label3.Text = "DBH";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(119, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 18);
            this.label4.Text = "Height";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(178, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 18);
            this.label5.Text = "Ht2Live";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // speciesCB
            // 
            this.speciesCB.Location = new System.Drawing.Point(2, 110);
            this.speciesCB.Name = "speciesCB";
            this.speciesCB.Size = new System.Drawing.Size(62, 23);
            this.speciesCB.TabIndex = 6;
            // 
            // notesTB
            // 
            this.notesTB.Location = new System.Drawing.Point(231, 110);
            this.notesTB.Multiline = true;
            this.notesTB.Name = "notesTB";
            this.notesTB.Size = new System.Drawing.Size(76, 53);
            this.notesTB.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(246, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 18);
            this.label9.Text = "Notes";
            // 
            // branchButton
            // 
            this.branchButton.Location = new System.Drawing.Point(123, 139);
            this.branchButton.Name = "branchButton";
            this.branchButton.Size = new System.Drawing.Size(106, 24);
            this.branchButton.TabIndex = 9;
            this.branchButton.Text = "Enter Branches";
            this.branchButton.Click += new System.EventHandler(this.branchButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(5, 168);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(77, 24);
            this.closeButton.TabIndex = 29;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // treeViewButton
            // 
            this.treeViewButton.Location = new System.Drawing.Point(5, 140);
            this.treeViewButton.Name = "treeViewButton";
            this.treeViewButton.Size = new System.Drawing.Size(106, 24);
            this.treeViewButton.TabIndex = 54;
            this.treeViewButton.Text = "View Tree Data";
            this.treeViewButton.Click += new System.EventHandler(this.treeViewButton_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 31);
            this.label1.Text = "# Smple Brnchs";
            // 
            // smplBrnchTB
            // 
            this.smplBrnchTB.Location = new System.Drawing.Point(44, 63);
            this.smplBrnchTB.Multiline = true;
            this.smplBrnchTB.Name = "smplBrnchTB";
            this.smplBrnchTB.Size = new System.Drawing.Size(30, 20);
            this.smplBrnchTB.TabIndex = 5;
            this.smplBrnchTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(173, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 22);
            this.label6.Text = "Location";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(238, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 23);
            this.label7.Text = "Crew";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // locTB
            // 
            this.locTB.Location = new System.Drawing.Point(173, 21);
            this.locTB.Name = "locTB";
            this.locTB.Size = new System.Drawing.Size(59, 23);
            this.locTB.TabIndex = 3;
            // 
            // crewTB
            // 
            this.crewTB.Location = new System.Drawing.Point(239, 21);
            this.crewTB.Name = "crewTB";
            this.crewTB.Size = new System.Drawing.Size(60, 23);
            this.crewTB.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(126, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 19);
            this.label8.Text = "Dist";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // distTB
            // 
            this.distTB.Location = new System.Drawing.Point(132, 21);
            this.distTB.Name = "distTB";
            this.distTB.Size = new System.Drawing.Size(31, 23);
            this.distTB.TabIndex = 3;
            // 
            // newLocButton
            // 
            this.newLocButton.Location = new System.Drawing.Point(132, 55);
            this.newLocButton.Name = "newLocButton";
            this.newLocButton.Size = new System.Drawing.Size(96, 24);
            this.newLocButton.TabIndex = 65;
            this.newLocButton.Text = "New Location";
            this.newLocButton.Click += new System.EventHandler(this.newLocButton_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 2);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 17);
            this.label10.Text = "Region";
            // 
            // regionCB
            // 
            this.regionCB.Location = new System.Drawing.Point(2, 21);
            this.regionCB.Name = "regionCB";
            this.regionCB.Size = new System.Drawing.Size(54, 23);
            this.regionCB.TabIndex = 1;
            // 
            // forestCB
            // 
            this.forestCB.Location = new System.Drawing.Point(65, 21);
            this.forestCB.Name = "forestCB";
            this.forestCB.Size = new System.Drawing.Size(55, 23);
            this.forestCB.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(302, 21);
            this.label11.Text = "---------------------------------------------------------------------------------" +
                "------";
            // 
            // ht2liveTB
            // 
            this.ht2liveTB.AllowSpace = false;
            this.ht2liveTB.Location = new System.Drawing.Point(186, 110);
            this.ht2liveTB.Name = "ht2liveTB";
            this.ht2liveTB.Size = new System.Drawing.Size(39, 23);
            this.ht2liveTB.TabIndex = 8;
            // 
            // heightTB
            // 
            this.heightTB.AllowSpace = false;
            this.heightTB.Location = new System.Drawing.Point(133, 110);
            this.heightTB.Name = "heightTB";
            this.heightTB.Size = new System.Drawing.Size(39, 23);
            this.heightTB.TabIndex = 7;
            // 
            // dbhTB
            // 
            this.dbhTB.AllowSpace = false;
            this.dbhTB.Location = new System.Drawing.Point(74, 110);
            this.dbhTB.Multiline = true;
            this.dbhTB.Name = "dbhTB";
            this.dbhTB.Size = new System.Drawing.Size(39, 23);
            this.dbhTB.TabIndex = 6;
            this.dbhTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rbsStartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.crewTB);
            this.Controls.Add(this.distTB);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.locTB);
            this.Controls.Add(this.newLocButton);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.forestCB);
            this.Controls.Add(this.regionCB);
            this.Controls.Add(this.treeViewButton);
            this.Controls.Add(this.label10);
            this.Controls.Add(label12);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.smplBrnchTB);
            this.Controls.Add(this.branchButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.notesTB);
            this.Controls.Add(this.speciesCB);
            this.Controls.Add(this.ht2liveTB);
            this.Controls.Add(this.heightTB);
            this.Controls.Add(this.dbhTB);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label11);
            this.Name = "rbsStartForm";
            this.Text = "RBS Form";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.rbsStartForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
