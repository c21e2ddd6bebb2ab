/*
 * Converts a control's location into its form's client coordinates by going through screen
 * coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace sweet.stock.viewer.Extentions {

    public static class ControlExtention {

        public static Point PointToForm(this Control control) {
            var form = control.FindForm();
            var screenLocation = control.Parent.PointToScreen(control.Location);
            return form.PointToClient(screenLocation);
        }
    }
}
