/*
 * Drives the autocomplete box in a shown form. It checks when the suggestion list
 * (AutoCompeleControl) is added to the form, where it is placed and what DataSource does to it. It
 * also checks the mapping between Checked and CheckState on ListBoxCheckBoxItem. xUnit builds a
 * new instance for each test, so every test gets a fresh form, box and second text box, disposed
 * afterwards. Focus changes go through the message loop, so tests pump events until a condition
 * holds or three seconds pass.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using sweet.stock.core.Model;
using sweet.stock.viewer.UserControls;
using Xunit;

namespace sweet.stock.viewer.Tests
{
    public class UserControlTests : IDisposable
    {
        /// <summary>
        /// Manual placement at (0, 0) keeps screen positions predictable; one test moves the form
        /// further down.
        /// </summary>
        readonly Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
        /// <summary>
        /// Inside the panel at (5, 5), the box lands at (15, 25) in the form's client area.
        /// </summary>
        readonly AutoCompleteTextBoxXListView box = new AutoCompleteTextBoxXListView { Location = new Point(10, 20) };
        readonly TextBox other = new TextBox { Location = new Point(10, 100) };

        public UserControlTests()
        {
            var panel = new Panel { Location = new Point(5, 5), Size = new Size(250, 200) };
            // other comes first in tab order, so showing the form doesn't focus the box and queue
            // a removal that could take away the list a test shows next.
            panel.Controls.Add(other);
            panel.Controls.Add(box);
            form.Controls.Add(panel);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        void Show()
        {
            // Shows the form, moves focus to the other box and pumps until it actually has focus.
            form.Show();
            other.Focus();
            Pump(() => other.Focused);
        }

        static void Pump(Func<bool> until)
        {
            var watch = Stopwatch.StartNew();
            // Always pumps at least once. A timeout does not fail the test, so the assert that
            // follows decides.
            do Application.DoEvents(); while (!until() && watch.ElapsedMilliseconds < 3000);
        }

        bool Shown
        {
            // The list counts as shown only while it is a child of the form itself, not of the
            // panel.
            get { return form.Controls.Contains(box.AutoCompeleControl); }
        }

        [Fact]
        public void ListShowsUnderBoxOnFocusFollowsWidthAndClosesWhenFocusLeaves()
        {
            Show();
            // Non-empty text, so focusing the box is expected to open the list.
            box.Text = "60";
            box.Focus();
            Pump(() => Shown);

            Assert.True(Shown);
            // Placed directly under the box: x = 15, y = 25 + box height.
            Assert.Equal(new Point(15, 25 + box.Height), box.AutoCompeleControl.Location);
            box.Width = 180;
            // Resizing the box resizes the list to match.
            Assert.Equal(180, box.AutoCompeleControl.Width);

            other.Focus();
            Pump(() => !Shown);
            Assert.False(Shown);
        }

        [Fact]
        public void ListOpensAboveBoxWhenNoRoomBelowAndNotAtAllForEmptyText()
        {
            // Puts the form 120 pixels above the bottom of the working area, leaving no room for
            // the list below the box.
            form.Location = new Point(0, Screen.PrimaryScreen.WorkingArea.Height - 120);
            Show();
            box.Focus();
            Pump(() => box.Focused);
            // With empty text, focus alone does not open the list.
            Assert.False(Shown);

            box.DataSource = new[] { new SuggestInfo { Code = "600000" } };
            // Opens above the box instead: y = 25 minus the list's height.
            Assert.Equal(new Point(15, 25 - box.AutoCompeleControl.Height), box.AutoCompeleControl.Location);
        }

        [Fact]
        public void DataSourceFillsAndShowsListButNullOrEmptyLeavesIt()
        {
            Show();
            var list = box.AutoCompeleControl;
            box.DataSource = new SuggestInfo[0];
            // An empty array is stored but does not show the list.
            Assert.Empty(box.DataSource);
            Assert.False(Shown);

            var data = new[] { new SuggestInfo { Code = "600000", Name = "Pufa Bank" } };
            box.DataSource = data;
            // A non-empty array is kept by reference and shows the list.
            Assert.Same(data, box.DataSource);
            Assert.True(Shown);
            // The list is expected to be a details view with full-row selection.
            Assert.Equal(View.Details, list.View);
            Assert.True(list.FullRowSelect);
            Assert.Equal("Name", list.Columns[1].Text);
            Assert.Equal("Pufa Bank", list.Items["600000"].SubItems[1].Text);

            box.DataSource = null;
            Assert.Null(box.DataSource);
            // Null is stored, yet the list stays shown with its earlier row.
            Assert.True(Shown);
            Assert.Single(list.Items);
        }

        [Fact]
        public void CheckedMapsToCheckStateAndIndeterminateReadsFalse()
        {
            var item = new ListBoxCheckBoxItem { Checked = true };
            Assert.Equal(CheckState.Checked, item.CheckState);
            item.Checked = false;
            Assert.Equal(CheckState.Unchecked, item.CheckState);
            item.CheckState = CheckState.Indeterminate;
            // Indeterminate reads as not checked.
            Assert.False(item.Checked);
        }
    }
}
