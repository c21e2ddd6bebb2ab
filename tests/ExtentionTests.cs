/*
 * Checks the ListView and ListViewItem extension methods on real WinForms controls: ViewList
 * rebuilding columns and rows from objects, ModifyList updating rows matched by key, ModifyColor
 * and PointToForm. Rows are keyed by the value of the first listed property, so lookups such as
 * lv.Items["600000"] find them. Each test builds its own controls, and no state is shared between
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using sweet.stock.core.Model;
using sweet.stock.viewer.Extentions;
using Xunit;

namespace sweet.stock.viewer.Tests {

    public class ExtentionTests {

        static SuggestInfo S(string code, string name) {
            return new SuggestInfo { Code = code, Name = name };
        }

        [Fact]
        public void ViewListClearsAndFillsColumnsAndRowsKeyedByFirstProperty() {
            var lv = new ListView();
            // A leftover row that ViewList must remove, as the item count of 2 below shows.
            lv.Items.Add("old");
            var a = S("600000", "Pufa Bank");
            lv.ViewList(new[] { a, S("600036", "Merchants Bank") });

            // Column keys are property names.
            Assert.Equal(new[] { "Code", "Name" }, new[] { lv.Columns[0].Name, lv.Columns[1].Name });
            Assert.Equal("Name", lv.Columns[1].Text);
            var width = lv.CreateGraphics().MeasureString("Code", lv.Font).Width;
            // Expected width is the header text's measured width rounded up plus 10 pixels: a
            // width of 31.2 gives 32 + 10 = 42.
            Assert.Equal((int)Math.Ceiling(width) + 10, lv.Columns[0].Width);
            Assert.Equal(2, lv.Items.Count);
            var item = lv.Items["600000"];
            Assert.Equal("600000", item.Text);
            Assert.Equal("Pufa Bank", item.SubItems[1].Text);
            // The row's Tag holds the very object passed in, not a copy.
            Assert.Same(a, item.Tag);
        }

        [Fact]
        public void ViewListKeepsOnlyNamedColumnsAndIgnoresNullOrEmptyLists() {
            var lv = new ListView();
            // With only "Name" listed, Name becomes the first property, so it gives the single
            // column and the row key.
            lv.ViewList(new[] { S("600000", "Pufa Bank") }, new[] { "Name" });
            Assert.Single(lv.Columns);
            Assert.Equal("Pufa Bank", lv.Items[0].Name);
            Assert.Single(lv.Items[0].SubItems);

            // Null and empty lists must leave the earlier column and row untouched, for ViewList
            // and ModifyList alike.
            lv.ViewList<SuggestInfo>(null);
            lv.ViewList(new SuggestInfo[0]);
            lv.ModifyList(new SuggestInfo[0]);
            Assert.Single(lv.Columns);
            Assert.Single(lv.Items);
        }

        [Fact]
        public void ModifyListUpdatesRowsInPlaceAddsNewKeysAndCallsModify() {
            var lv = new ListView();
            lv.ViewList(new[] { S("600000", "Pufa Bank"), S("600036", "Merchants Bank") });
            var row = lv.Items["600036"];
            var b = S("600036", "CMB");
            var modified = new List<string>();

            // Null property names means all public properties. The callback gets each input object
            // with its row; it records code plus row text.
            lv.ModifyList(new[] { b, S("000001", "Ping An") }, null, (m, i) => modified.Add(m.Code + i.Text));

            // The existing row object is updated in place and keeps index 1, not removed and
            // re-added.
            Assert.Same(row, lv.Items["600036"]);
            Assert.Equal(1, row.Index);
            Assert.Equal("CMB", row.SubItems[1].Text);
            Assert.Same(b, row.Tag);
            Assert.Equal("Ping An", lv.Items["000001"].SubItems[1].Text);
            // Three rows: 600000 stays though absent from the input, 600036 is updated, and 000001
            // is appended.
            Assert.Equal(3, lv.Items.Count);
            // Called once for the updated row and once for the added one, in input order.
            Assert.Equal(new[] { "600036600036", "000001000001" }, modified);
        }

        [Fact]
        public void ModifyColorRecoloursTheWholeRowAndLeavesNullAlone() {
            var item = new ListViewItem(new[] { "600000", "Pufa Bank" });
            item.ModifyColor(Color.Red);
            Assert.Equal(Color.Red, item.ForeColor);
            // Sub-items are recoloured too, not just the item itself.
            Assert.Equal(Color.Red, item.SubItems[1].ForeColor);
            ((ListViewItem)null).ModifyColor(Color.Red);
        }

        [Fact]
        public void PointToFormGivesLocationInFormClientArea() {
            using (var form = new Form()) {
                var panel = new Panel { Location = new Point(30, 40) };
                var box = new TextBox { Location = new Point(5, 7) };
                panel.Controls.Add(box);
                form.Controls.Add(panel);
                form.Show();
                // Showing the form and pumping events lets handles be created and layout settle
                // before coordinates are read.
                Application.DoEvents();
                // Panel at (30, 40) plus box at (5, 7) gives (35, 47) in client coordinates.
                Assert.Equal(new Point(35, 47), box.PointToForm());
            }
        }
    }
}
