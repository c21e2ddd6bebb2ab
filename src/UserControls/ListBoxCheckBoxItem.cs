/*
 * Exposes the item's CheckState as a bool: Indeterminate reads as false, and setting it only ever
 * produces Checked or Unchecked.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace sweet.stock.viewer.UserControls
{
    public class ListBoxCheckBoxItem : ListBoxItem
    {
        public bool Checked
        {
            get { return base.CheckState == CheckState.Checked; }
            set { base.CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public ListBoxCheckBoxItem() : base() { }
    }
}
