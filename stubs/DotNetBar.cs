// Stand-in for the commercial DevComponents.DotNetBar control suite: only the types and members
// that sweet.stock.viewer uses, each a plain WinForms equivalent.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ListBoxItem
    {
        public CheckState CheckState { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox { }

    public class ListViewEx : ListView { }
}
