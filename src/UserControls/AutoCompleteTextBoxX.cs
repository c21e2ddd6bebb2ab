/*
 * Shows a drop-down list control of type T under a text box, created once and added to the owning
 * form only while shown. Gaining focus with text shows it; losing focus on either control removes
 * it when neither is focused.
 */
using System;
using System.Windows.Forms;

namespace sweet.stock.viewer.UserControls
{
    public class AutoCompleteTextBoxX<T> : DevComponents.DotNetBar.Controls.TextBoxX
        where T : Control, new()
    {
        public T AutoCompeleControl { get; private set; }

        public AutoCompleteTextBoxX()
        {
            AutoCompeleControl = new T();
            InitControl();
        }

        protected virtual void InitControl()
        {
            // The font is copied once here, so later font changes on the text box do not reach the
            // list.
            this.AutoCompeleControl.Font = Font;

            GotFocus += (s, e) => { if (!string.IsNullOrEmpty(Text)) ShowList(); };
            LostFocus += (s, e) => CloseList();
            AutoCompeleControl.LostFocus += (s, e) => CloseList();
            SizeChanged += (s, e) => AutoCompeleControl.Width = Width;
        }

        protected void ShowList()
        {
            Form form = FindForm();
            if (form == null) return;
            // Location is relative to Parent, so it is converted to screen and then to form client
            // coordinates, where the list is placed.
            var screenLocation = this.Parent.PointToScreen(this.Location);
            var formLocation = form.PointToClient(screenLocation);

            if (!form.Controls.Contains(AutoCompeleControl))
                form.Controls.Add(AutoCompeleControl);

            // Example: top at screen Y 700, height 20, list 100 gives 820, which exceeds a working
            // area of 800, so the list opens above the box.
            if (screenLocation.Y + this.Size.Height + AutoCompeleControl.Height > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)
                AutoCompeleControl.Location = new System.Drawing.Point(formLocation.X, formLocation.Y - AutoCompeleControl.Height);
            else AutoCompeleControl.Location = new System.Drawing.Point(formLocation.X, formLocation.Y + this.Size.Height);
            AutoCompeleControl.BringToFront();
        }

        protected void CloseList()
        {
            Form form = FindForm();
            // Removal runs on a worker task that marshals back through Invoke, so it happens on
            // the UI thread after this handler returns.
            if (!Focused && !AutoCompeleControl.Focused && form != null)
                System.Threading.Tasks.Task.Factory.StartNew(() => form.Invoke(new Action(() => form.Controls.Remove(AutoCompeleControl))));
        }
    }
}
