/*
 * Provides a GridView column whose width can be pinned: while FixedWidth is above zero, every
 * value set on Width is coerced back to FixedWidth.
 */
using System.Windows;
using System.Windows.Controls;

namespace FoxGeneric.Classes
{
    public class GridViewFixedWidth : GridViewColumn
    {
        static GridViewFixedWidth()
        {
            // FixedWidth defaults to NaN, which fails the > 0 test, so an unset column keeps its
            // normal width.
            FixedWidthProperty = DependencyProperty.Register("FixedWidth", typeof(double), typeof(GridViewFixedWidth), new FrameworkPropertyMetadata(double.NaN, OnFixedWidthChanged));
            WidthProperty.OverrideMetadata(typeof(GridViewFixedWidth), new FrameworkPropertyMetadata(null, OnCoerceWidth));
        }

        private static object OnCoerceWidth(DependencyObject o, object baseValue)
        {
            GridViewFixedWidth gridViewFixedWidth = o as GridViewFixedWidth;
            if (gridViewFixedWidth != null)
            {
                if (gridViewFixedWidth.FixedWidth > 0)
                    return gridViewFixedWidth.FixedWidth;
                return baseValue;
            }
            return 100d;
        }

        public double FixedWidth
        {
            get { return (double)GetValue(FixedWidthProperty); }
            set { SetValue(FixedWidthProperty, value); }
        }

        public static readonly DependencyProperty FixedWidthProperty;

        /// <summary>
        /// Re-runs the Width coercion so a new FixedWidth applies at once, and setting it to zero
        /// or NaN restores the base width.
        /// </summary>
        private static void OnFixedWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            GridViewFixedWidth gridViewFixedWidth = o as GridViewFixedWidth;
            if (gridViewFixedWidth != null)
                gridViewFixedWidth.CoerceValue(WidthProperty);
        }
    }
}
