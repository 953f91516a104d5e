/*
 * Drives the branch form through the Harness and checks the results. The tests type and enter
 * diameters, press buttons, fix the random draws and queue dialog answers. They then check the
 * private row and branch lists, the message boxes seen and the saved database rows. A row's
 * probability is its squared diameter over the sum of all squared diameters. A draw below a side
 * row's cumulative bound selects that row. A draw in the stem row (diameter 4 here) leaves the
 * sample on the stem, and the stem's share multiplies into the next segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static rbsForm.Tests.Harness;

namespace rbsForm.Tests
{
    public class BranchFormTests
    {
        /// <summary>A diameter typed into the branch form and entered.</summary>
        static void Type(Form1 form, string diameter)
        {
            var box = Get<NumericTextBox>(form, "diaTB");
            box.Text = diameter;
            // Enter, sent through the box's key handling, commits the diameter as a new row, just
            // as it would from the keyboard.
            Key(box, '\r');
        }

        static List<RowData> Rows(Form1 form)
        {
            return Get<List<RowData>>(form, "rowList");
        }

        static List<Branch> Branches(Form1 form)
        {
            return Get<List<Branch>>(form, "branchList");
        }

        /// <summary>Rows as "number:diameter:probability:cumulative" as the list and rowList hold them.</summary>
        static string Shown(Form1 form)
        {
            // Pairs each visible item with the rowList entry at the same index, so any order
            // mismatch shows as wrong probabilities. Rounding to two places keeps floating error
            // out of the comparison.
            var items = Get<ListView>(form, "diaLV").Items.Cast<ListViewItem>().ToList();
            return string.Join(" ", items.Select((item, i) => item.Text + ":" + item.SubItems[1].Text + ":"
                + Math.Round(Rows(form)[i].branchProb, 2) + ":" + Math.Round(Rows(form)[i].cumBrnchPrb, 2)));
        }

        /// <summary>Rows 2 and 4 (probabilities 0.2 and 0.8) checked with these draws.</summary>
        static void Check(Form1 form, params double[] draws)
        {
            Type(form, "2");
            Type(form, "4");
            // Replaces myRand after the rows exist, so the sample draws take the given values in
            // order.
            Set(form, "myRand", new Draws(draws));
            Press(form, "checkButton");
        }

        [Fact]
        public void Diameters_get_numbered_rows_with_d2_probabilities_and_0_is_refused()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    Type(f, "2");
                    Type(f, "1");
                    Type(f, "4.5");
                    // The squares 4, 1 and 20.25 sum to 25.25, giving shares of 0.16, 0.04 and
                    // 0.80 and running totals of 0.16, 0.20 and 1.
                    Assert.Equal("1:2:0.16:0.16 2:1:0.04:0.2 3:4.5:0.8:1", Shown(f));
                    Type(f, "0");
                    // An empty caption shows as the leading ": ". The refused entry adds no row
                    // and empties the box.
                    Assert.Equal(": invalid diameter", h.Seen.Single());
                    Assert.Equal(3, Rows(f).Count);
                    Assert.Equal("", Get<NumericTextBox>(f, "diaTB").Text);
                });
            }
        }

        [Fact]
        public void Delete_and_Edit_Branch_change_the_selected_row_and_recompute()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    Type(f, "2");
                    Type(f, "3");
                    Type(f, "4");
                    Press(f, "deleteButton");
                    Press(f, "editRowButton");
                    // With no row selected, both buttons refuse with the same message and change
                    // nothing.
                    Assert.Equal(new[] { ": Invalid row selection", ": Invalid row selection" }, h.Seen);
                    var list = Get<ListView>(f, "diaLV");
                    list.Items[0].Selected = true;
                    Press(f, "deleteButton");
                    // Deleting diameter 2 leaves 3 and 4. Their squares, 9 and 16 out of 25, give
                    // 0.36 and 0.64, and the rows renumber from 1.
                    Assert.Equal("1:3:0.36:0.36 2:4:0.64:1", Shown(f));
                    list.Items[0].Selected = true;
                    // The queued value answers the number prompt that Edit Branch opens, replacing
                    // diameter 3 with 2, so the shares become 4/20 and 16/20.
                    h.Weights.Enqueue("2");
                    Press(f, "editRowButton");
                    Assert.Equal("1:2:0.2:0.2 2:4:0.8:1", Shown(f));
                });
            }
        }

        [Fact]
        public void Check_Segment_selects_side_rows_and_multiplies_in_the_stem_row()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    Press(f, "checkButton");
                    Assert.Equal(": No diameters entered", h.Seen.Last());
                    // Rows 2 and 4 have cumulative bounds of 0.2 and 1, so 0.1 and 0.15 fall in
                    // row 1 and 0.5 stays on the stem row.
                    Check(f, 0.1, 0.5, 0.15);
                    Assert.Equal("Sample Branch Selected!: Selected branch #1    Diameter = 2\n\nSelected branch #1    Diameter = 2\n\n", h.Seen.Last());
                    var b = Branches(f);
                    // Each draw leaves one Branch. The stem sample has sampleNum 0 and the stem
                    // share 0.8; the two hits are numbered 1 and 2 and carry row 1's share of 0.2.
                    Assert.Equal("False:0:0:0.8 True:1:1:0.2 True:2:1:0.2", string.Join(" ", b.Select(x => x.selected + ":" + x.sampleNum + ":" + x.segNum + ":" + Math.Round(x.cumProb, 2))));
                    Assert.Equal("2", Get<TextBox>(f, "numSelTB").Text);
                    Assert.True(Get<Button>(f, "clearButton").Enabled);
                });
            }
        }

        [Fact]
        public void A_segment_with_no_hit_offers_Next_Segment_which_keeps_the_draws_so_far()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    // All three draws exceed 0.2, so every sample stays on the stem. The form
                    // reports no hits and the rows are cleared for the next segment.
                    Check(f, 0.5, 0.6, 0.7);
                    Assert.Equal(new[] { "Sorry, no hits for this segment", "Clear all diameters and move to next segment? NOTE: don't do this if at the top!" },
                        h.Seen.Skip(1).Select(s => s.Substring(s.IndexOf(": ") + 2)));
                    Assert.Empty(Rows(f));
                    Check(f, 0.1, 0.9, 0.9);
                    // On the second segment the hit's share is 0.8 × 0.2 = 0.16, and the two stem
                    // samples carry 0.8 × 0.8 = 0.64. The ordering puts the stem samples last.
                    Assert.Equal("True:0.16 False:0.64 False:0.64", string.Join(" ", Branches(f).OrderBy(x => x.sampleNum == 0).Select(x => x.selected + ":" + Math.Round(x.cumProb, 2))));
                    // Branches drawn on earlier, longer segments are neither drawn again nor looked
                    // up in the new list, and their weights are taken on a later segment.
                    Press(f, "clearButton");
                    Type(f, "2");
                    Type(f, "2");
                    // Rows 2, 2, 2 and 4 give squares of 4, 4, 4 and 16 out of 28, with cumulative
                    // bounds 0.14, 0.29, 0.43 and 1. So 0.3 falls in row 3 and the other stem
                    // sample stays on.
                    Check(f, 0.3, 0.9, 0.9);
                    Press(f, "clearButton");
                    Check(f, 0.9, 0.9, 0.9);
                    Assert.Equal(": Sorry, no hits for this segment", h.Seen[h.Seen.Count - 2]);
                    h.Weights.Enqueue("30");
                    h.Weights.Enqueue("40");
                    // Only the two hits are prompted for, and each takes one queued weight.
                    Press(f, "weightButton");
                    Assert.Equal("1:30 3:40", string.Join(" ", Branches(f).Where(x => x.measured).Select(x => x.segNum + ":" + x.weight)));
                });
            }
        }

        [Fact]
        public void Enter_Weights_asks_again_for_a_rejected_weight_then_finishes_and_saves_the_tree()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    // All three draws fall below 0.2, so all three samples hit row 1 with a share
                    // of 0.2.
                    Check(f, 0.1, 0.15, 0.12);
                    foreach (var weight in new[] { "", "30", "40" })
                        h.Weights.Enqueue(weight);
                    Press(f, "weightButton");
                    // The empty first answer parses as 0 and is rejected. The other two are taken,
                    // nothing is saved, and the first branch stays unmeasured.
                    Assert.Contains(": invalid branch weight", h.Seen);
                    Assert.False(Branches(f)[0].measured);
                    Assert.Equal("0", h.Query("SELECT count(*) FROM tree"));
                    h.Weights.Enqueue("20");
                    Press(f, "weightButton");
                    Assert.False(f.Visible);
                });
                // Each branch's expansion is its weight over its share: 20, 30 and 40 over 0.2
                // give 100, 150 and 200. The tree weight is their mean, 450 / 3 = 150.
                Assert.EndsWith("Total Tree Weight = 150", h.Seen.Last());
                Assert.Equal("1|202|10|40|20|150|1", h.Query("SELECT id, species, dbh, totalHt, ht2live, weight, lID FROM tree"));
                Assert.Equal("1|2|20|100|1|1\n2|2|30|150|1|1\n3|2|40|200|1|1",
                    h.Query("SELECT number, diameter, weight, expFact, id, tID FROM branch"));
            }
        }

        [Fact]
        public void At_the_Top_gives_the_top_weight_to_the_branches_on_the_stem_and_saves_the_tree()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    // At the Top also needs rows before it asks for anything.
                    Press(f, "topButton");
                    Assert.Equal(": No diameters entered", h.Seen.Single());
                    Check(f, 0.1, 0.5, 0.5);
                    h.Weights.Enqueue("50");
                    Press(f, "weightButton");
                    h.Weights.Enqueue("160");
                    // One hit on row 1 was weighed at 50. The top weight of 160 goes to both
                    // samples still on the stem, which keep the stem row's diameter of 4.
                    Press(f, "topButton");
                    Assert.False(f.Visible);
                });
                Assert.Equal("250", h.Query("SELECT weight FROM tree"));
                // Every branch row takes the tree weight of 250 as its expFact.
                Assert.Equal("4|160|250\n4|160|250\n2|50|250", h.Query("SELECT diameter, weight, expFact FROM branch ORDER BY number"));
            }
        }

        [Fact]
        public void Close_asks_first_and_No_keeps_the_branch_form()
        {
            using (var h = new Harness())
            {
                h.Fill();
                h.Branches(f =>
                {
                    h.Answers["Are you sure?"] = "No";
                    // The confirmation carries a caution. No leaves the form open, and Yes hides
                    // it without writing a tree.
                    Press(f, "closeButton");
                    Assert.True(f.Visible);
                    h.Answers["Are you sure?"] = "Yes";
                    Press(f, "closeButton");
                    Assert.False(f.Visible);
                    Assert.Equal(2, h.Seen.Count(s => s.StartsWith("Are you sure?: CAUTION!")));
                });
                Assert.Equal("0", h.Query("SELECT count(*) FROM tree"));
            }
        }
    }
}
