using System.Drawing;
using System.Windows.Forms;

namespace sweet.stock.viewer.Extentions {

    public static class ControlExtention {

        /// <summary>
        /// Converts the control's location to coordinates relative to its form, by way of screen
        /// coordinates.
        /// </summary>
        public static Point PointToForm(this Control control) {
            var c = control;
            var f = c.FindForm();
            // Location is relative to the parent, so the parent converts it to screen coordinates.
            var s = c.Parent.PointToScreen(c.Location);
            var p = f.PointToClient(s);
            return p;
        }
    }
}
