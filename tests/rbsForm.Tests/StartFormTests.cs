/*
 * Covers the start form through the Harness. The tests check that lists fill from the database and
 * that the numeric text box filters keys. They also cover the field checks before the branch form
 * opens, location rows shared between trees, the saved-tree viewer and quit confirmation. Get, Key
 * and Press reach private controls and send input the way a user would.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static rbsForm.Tests.Harness;

namespace rbsForm.Tests
{
    public class StartFormTests
    {
        [Fact]
        public void Start_fills_the_lists_from_the_database_and_selects_region_and_forest()
        {
            using (var h = new Harness())
            {
                // Nine regions are loaded with region 6 and forest 5 preselected, and the sixth
                // species item is 202.
                Assert.Equal(9, Get<ComboBox>(h.Start, "regionCB").Items.Count);
                Assert.Equal("6", Get<ComboBox>(h.Start, "regionCB").SelectedItem);
                Assert.Equal("5", Get<ComboBox>(h.Start, "forestCB").SelectedItem);
                Assert.Equal("202", Get<ComboBox>(h.Start, "speciesCB").Items[5]);
            }
        }

        [Fact]
        public void NumericTextBox_takes_digits_and_one_decimal_point_and_hands_Enter_on()
        {
            var box = new NumericTextBox();
            char handed = '\0';
            box.KeyPress += (sender, e) => handed = e.KeyChar;
            // Key's result is true for a character the box refuses and false for one it lets
            // through.
            Assert.False(Key(box, '7'));
            Assert.False(Key(box, '\b'));
            Assert.False(Key(box, '.'));
            Assert.True(box.decimalEntered);
            // Once decimalEntered is set, a second decimal point is refused.
            Assert.True(Key(box, '.'));
            Assert.True(Key(box, 'a'));
            Assert.True(Key(box, ' '));
            box.AllowSpace = true;
            // Spaces are refused until AllowSpace is turned on.
            Assert.False(Key(box, ' '));
            Key(box, '\r');
            // The filter does not consume Enter, so it reaches other KeyPress handlers.
            Assert.Equal('\r', handed);
        }

        [Fact]
        public void Enter_Branches_refuses_a_missing_field_or_too_few_samples()
        {
            using (var h = new Harness())
            {
                // Each Fill restores values that pass and then changes one field, so each failure
                // below has a single cause.
                h.Fill(crew: "");
                Assert.False(h.Branches(f => { }));
                // Two sample branches are too few, while the default count from Fill passes.
                h.Fill(samples: "2");
                Assert.False(h.Branches(f => { }));
                h.Fill();
                Get<TextBox>(h.Start, "dbhTB").Text = ".";
                Assert.False(h.Branches(f => { }));
                h.Fill();
                // Text typed into the region box, "7" or even "8", leaves no item selected.
                Get<ComboBox>(h.Start, "regionCB").SelectedIndex = -1;
                Assert.False(h.Branches(f => { }));
                // Each refused field gives one message in order, and no location row is written.
                Assert.Equal(new[] { ": Invalid value for Crew", ": Invalid value for # sample branches.", ": Invalid value for DBH", ": Invalid value for Region" }, h.Seen);
                Assert.Equal("0", h.Query("SELECT count(*) FROM location"));
            }
        }

        [Fact]
        public void Trees_share_one_location_row_until_New_Location()
        {
            using (var h = new Harness())
            {
                h.Fill();
                // The location row already exists while the branch form is open. Afterwards crew
                // and region stay locked and the per-tree fields are cleared.
                Assert.True(h.Branches(f => Assert.Equal("1", h.Query("SELECT count(*) FROM location"))));
                Assert.True(Get<TextBox>(h.Start, "crewTB").ReadOnly);
                Assert.False(Get<ComboBox>(h.Start, "regionCB").Enabled);
                Assert.Equal("", Get<TextBox>(h.Start, "dbhTB").Text);
                Assert.Equal(-1, Get<ComboBox>(h.Start, "speciesCB").SelectedIndex);

                h.Fill();
                h.Branches(f => { });
                // A second tree reuses the same location row.
                Assert.Equal("1", h.Query("SELECT count(*) FROM location"));

                Press(h.Start, "newLocButton");
                Assert.False(Get<TextBox>(h.Start, "crewTB").ReadOnly);
                h.Fill(crew: "CD");
                h.Branches(f => { });
                // New Location unlocks the fields, and the next tree writes row 2, which locRowID
                // now holds.
                Assert.Equal("1|AB\n2|CD", h.Query("SELECT id, crew FROM location"));
                Assert.Equal(2, h.Start.locRowID);
            }
        }

        [Fact]
        public void View_Tree_Data_shows_the_saved_trees_and_saves_their_edits_when_it_closes()
        {
            using (var h = new Harness())
            {
                h.Query("INSERT INTO location (id, region, forest, crew) VALUES (1, 6, 5, 'AB');" +
                    "INSERT INTO tree (species, dbh, weight, lID) VALUES (202, 10.5, 609, 1)");
                Assert.True(h.Open<TreeViewForm>("treeViewButton", f =>
                {
                    // The single saved tree is bound with its location id, species and weight.
                    var row = (DataRowView)Assert.Single(Get<BindingSource>(f, "bindingSource1"));
                    Assert.Equal("1 202 609", string.Join(" ", row["lID"], row["species"], row["weight"]));
                    row["species"] = 205;
                    // Closing the viewer writes the edited species back to the tree table.
                    f.Controls.OfType<Button>().Single(b => b.Text == "Close").PerformClick();
                    Assert.False(f.Visible);
                }));
                Assert.Equal("205", h.Query("SELECT species FROM tree"));
            }
        }

        [Fact]
        public void Close_asks_first_and_No_keeps_the_main_form()
        {
            using (var h = new Harness())
            {
                h.Answers["Quit?"] = "No";
                Press(h.Start, "closeButton");
                Assert.True(h.Start.Visible);
                h.Answers["Quit?"] = "Yes";
                Press(h.Start, "closeButton");
                Assert.False(h.Start.Visible);
                // Both presses show the same prompt, and only Yes hides the form.
                Assert.Equal(new[] { "Quit?: Do you really want to quit?", "Quit?: Do you really want to quit?" }, h.Seen);
            }
        }
    }
}
