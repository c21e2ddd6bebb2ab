/*
 * Fills and updates a WinForms ListView from model objects by reflection. ViewList rebuilds the
 * view with one column per selected property, captioned by its Description attribute, and then one
 * row per model. ModifyList updates rows in place, matching each model to a row by the string
 * value of its first property. ViewList uses that same value as each row's key, so ModifyList
 * updates the rows ViewList created. Both store the model in the row's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using sweet.stock.utility.Extentions;

namespace sweet.stock.viewer.Extentions {

    public static partial class ListViewExtention {

        public static void ViewList<T>(this ListView listView, IEnumerable<T> modelList, ICollection<string> propertyNames = null) where T : class {
            if (listView == null || !modelList.IsNotEmpty()) {
                return;
            }

            var props = GetProperties(typeof(T), propertyNames);

            listView.Clear();

            var graphics = listView.CreateGraphics();
            foreach (var p in props) {
                var d = p.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault() as DescriptionAttribute;
                var c = d == null ? string.Empty : d.Description;

                var size = graphics.MeasureString(c, listView.Font);

                // Each column is sized to its caption, so a caption measured at 47.3 pixels gives
                // Ceiling 48 plus 10, or 58 pixels; a property without a Description gets an empty
                // caption.
                listView.Columns.Add(p.Name, c, (int)Math.Ceiling(size.Width) + 10, HorizontalAlignment.Left, 0);
            }
            graphics.Dispose();

            listView.BeginUpdate();
            foreach (var m in modelList) {
                ListViewItem item = null;
                for (int i = 0; i < props.Length; i++) {
                    var p = props[i];
                    var c = p.GetValue(m, null) ?? "";

                    if (i == 0) {
                        // The first property's value becomes both the row's key and its text, so
                        // later lookups by key can find the row.
                        item = listView.Items.Add(c.ToString(), c.ToString(), 1);
                    } else {
                        item.SubItems.Add(c.ToString());
                    }

                    item.Tag = m;
                }
            }
            listView.EndUpdate();
        }

        public static void ModifyList<T>(this ListView listView, IEnumerable<T> modelList, ICollection<string> propertyNames = null, Action<T, ListViewItem> modify = null) where T : class {
            if (listView == null || !modelList.IsNotEmpty()) {
                return;
            }

            var props = GetProperties(typeof(T), propertyNames);

            listView.BeginUpdate();
            foreach (var m in modelList) {
                ListViewItem item = null;
                for (int i = 0; i < props.Length; i++) {
                    var p = props[i];
                    var c = p.GetValue(m, null) ?? "";

                    if (i == 0) {
                        var key = c.ToString();
                        // Searches item keys only, not subitems; on a miss a new row is appended
                        // the same way ViewList adds one.
                        item = listView.Items.Find(key, false).FirstOrDefault();
                        if (item == null) {
                            item = listView.Items.Add(c.ToString(), c.ToString(), 1);
                        }
                    } else {
                        if (item == null) {
                            break;
                        }

                        // Appends a cell when the row has fewer cells than this column index,
                        // otherwise overwrites that cell's text.
                        if (item.SubItems.Count <= i) {
                            item.SubItems.Add(c.ToString());
                        } else {
                            item.SubItems[i].Text = c.ToString();
                        }
                    }
                }

                item.Tag = m;

                if (modify != null) {
                    // Runs after the row's cells and Tag are set, so the callback sees the updated
                    // row.
                    modify(m, item);
                }
            }

            listView.EndUpdate();
        }

        public static void ModifyColor(this ListViewItem listViewItem, Color color) {
            if (listViewItem == null) {
                return;
            }

            listViewItem.ForeColor = color;

            foreach (ListViewItem.ListViewSubItem si in listViewItem.SubItems) {
                si.ForeColor = color;
            }
        }
    }
}
