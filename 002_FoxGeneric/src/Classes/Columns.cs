/*
 * Tracks each GridView column's name, visibility, order and width, and merges that record with a
 * live GridView and a menu of checkable items. On the first merge, when no columns are recorded
 * yet, a column's visibility follows the checked state of the menu item whose header matches its
 * own. Later merges relink known columns and add unknown ones as hidden, removing them from the
 * grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace FoxGeneric.Classes
{
    public class ListColumn
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int Order { get; set; }
        public double Width { get; set; }
        public GridViewColumn GridViewColumn { get; set; }

        public ListColumn(string Name, bool Visible, int Order, double Width, GridViewColumn GridViewColumn = null)
        {
            this.Name = Name;
            this.Visible = Visible;
            this.Order = Order;
            // Negative widths fall back to 100, so -5 becomes 100, while zero is kept.
            this.Width = Width >= 0 ? Width : 100;
            this.GridViewColumn = GridViewColumn;
        }

        public override string ToString()
        {
            return string.Format("{0} - Name: {1} - Visible: {2} - Order: {3} - Width: {4} - GridViewColumn: {5}",
                base.ToString(), Name, Visible.ToString(), Order.ToString(), Width.ToString(), GridViewColumn);
        }
    }

    public class ListColumns : IEnumerable
    {
        public List<ListColumn> Columns = new List<ListColumn>();

        public void MergeGridViewColumns(MenuItem mi, GridView gvw)
        {
            // Captured once before the loop, so columns added during this call do not switch later
            // iterations out of first-merge mode.
            bool first = (Columns.Count < 1);
            // Order restarts at 0 on each call and counts only columns added now; relinked columns
            // do not advance it.
            Int32 index = 0;

            // Iterates a copy, since columns are removed from gvw.Columns inside the loop.
            foreach (GridViewColumn column in gvw.Columns.ToList())
            {
                ListColumn lc = FindByName(column.Header.ToString());

                if (lc != null)
                {
                    lc.GridViewColumn = column;

                    continue;
                }

                // In first-merge mode, a column with no matching menu item is neither recorded nor
                // removed.
                if (first)
                {
                    foreach (object item in mi.Items)
                    {
                        if (item is MenuItem)
                        {
                            if ((item as MenuItem).Header.ToString() == column.Header.ToString())
                            {
                                if ((item as MenuItem).IsChecked)
                                {
                                    Columns.Add(new ListColumn(
                                        column.Header.ToString(), true, index++, column.ActualWidth, column));
                                }
                                else
                                {
                                    Columns.Add(new ListColumn(
                                        column.Header.ToString(), false, index++, column.ActualWidth, column));

                                    // The hidden column leaves the grid, but its ListColumn keeps
                                    // the GridViewColumn reference.
                                    gvw.Columns.Remove(column);
                                }

                                break;
                            }
                        }
                    }
                }
                else
                {
                    Columns.Add(new ListColumn(
                        column.Header.ToString(), false, index++, column.ActualWidth, column));

                    gvw.Columns.Remove(column);
                }
            }
        }

        /// <summary>
        /// Returns null when no name matches, and throws if two columns share the name.
        /// </summary>
        public ListColumn FindByName(string Name)
        {
            return Columns.SingleOrDefault(c => c.Name == Name);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return Columns.GetEnumerator();
        }
    }
}
