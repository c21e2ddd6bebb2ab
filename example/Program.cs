/*
 * Runs a demo window holding one autocomplete box inside a panel. Each text change filters the
 * fixed stock list by code or name prefix and assigns the matches to the box's DataSource. Typing
 * "60" matches four codes (600000, 600036, 600519, 601318) and no names. Empty text matches all
 * six, because every string starts with "".
 */
using sweet.stock.core.Model;
using sweet.stock.viewer.UserControls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace sweet.stock.viewer.Example
{
    static class Program
    {
        /// <summary>
        /// Fixed suggestion source that each text change filters; it is never changed.
        /// </summary>
        static readonly SuggestInfo[] Stocks =
        {
            new SuggestInfo { Code = "600000", Name = "SPD Bank" },
            new SuggestInfo { Code = "600036", Name = "China Merchants Bank" },
            new SuggestInfo { Code = "600519", Name = "Kweichow Moutai" },
            new SuggestInfo { Code = "601318", Name = "Ping An Insurance" },
            new SuggestInfo { Code = "000001", Name = "Ping An Bank" },
            new SuggestInfo { Code = "000858", Name = "Wuliangye" },
        };

        [STAThread]
        static void Main()
        {
            // At (10, 10) inside a panel that is itself at (10, 10), the box sits at (20, 20) in
            // the form's client area.
            var box = new AutoCompleteTextBoxXListView { Location = new Point(10, 10), Width = 260 };
            // The caller's part: offer the stocks whose code or name starts with the typed text.
            box.TextChanged += (s, e) => box.DataSource = Stocks
                .Where(x => x.Code.StartsWith(box.Text) || x.Name.StartsWith(box.Text))
                .ToArray();

            var panel = new Panel { Location = new Point(10, 10), Size = new Size(300, 40) };
            // The box is nested in a panel rather than placed on the form directly.
            panel.Controls.Add(box);

            var form = new Form { Text = "Stock suggestions", ClientSize = new Size(320, 220) };
            form.Controls.Add(panel);
            form.Controls.Add(new Label { Text = "Type a code or a name, e.g. 60", Location = new Point(20, 60), AutoSize = true });
            form.Controls.Add(new Button { Text = "OK", Location = new Point(20, 90) });
            // Blocks on the message loop until the form is closed.
            Application.Run(form);
        }
    }
}
