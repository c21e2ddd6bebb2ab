/*
 * Fills a ListView-based drop-down with suggestions: assigning DataSource fills the list through
 * ViewList and opens it, and the constructor sets details view with full-row selection.
 */
using DevComponents.DotNetBar.Controls;
using sweet.stock.core.Model;
using sweet.stock.utility.Extentions.LinqExtentions;
using sweet.stock.viewer.Extentions;
using System.Collections.Generic;
using System.Windows.Forms;

namespace sweet.stock.viewer.UserControls
{
    public class AutoCompleteTextBoxXListView : AutoCompleteTextBoxX<ListViewEx>
    {
        private ICollection<SuggestInfo> _dataSource;
        public ICollection<SuggestInfo> DataSource
        {
            get { return _dataSource; }
            set
            {
                // When IsNotEmpty does not hold, the list keeps its previous rows and is not
                // reopened, but the new value is still stored below.
                if (AutoCompeleControl != null && value.IsNotEmpty()) {
                    AutoCompeleControl.ViewList(value);
                    ShowList();
                }

                _dataSource = value;
            }
        }

        public AutoCompleteTextBoxXListView()
        {
            AutoCompeleControl.View = View.Details;
            AutoCompeleControl.FullRowSelect = true;
        }
    }
}
