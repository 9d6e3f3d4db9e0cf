/*
 * Extends AutoCompleteBox so that, each time its drop-down closes, the item currently selected in
 * the selection adapter is copied into the bindable SelectionBoxItem property, and subscribers of
 * DropDownItemExChanged are notified only when that item is not null.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FoxGeneric.UI.UserControls
{
    public class AutoCompleteBoxEx : AutoCompleteBox
    {
        public static readonly DependencyProperty SelectionBoxItemProperty = DependencyProperty.Register("SelectionBoxItem", typeof(Object), typeof(AutoCompleteBoxEx), new PropertyMetadata(OnSelectionBoxItemPropertyChanged));

        public Object SelectionBoxItem
        {
            get { return (Object)GetValue(SelectionBoxItemProperty); }
            set { SetValue(SelectionBoxItemProperty, value); }
        }
        private static void OnSelectionBoxItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        protected override void OnDropDownClosing(RoutedPropertyChangingEventArgs<bool> e)
        {
            // The copy runs before the base closing logic, so handlers see the adapter's current
            // item; a null item still overwrites SelectionBoxItem but raises no event.
            SelectionBoxItem = SelectionAdapter.SelectedItem;

            if (_DropDownItemExChanged != null && SelectionBoxItem != null)
            {
                _DropDownItemExChanged(this, e);
            }
            base.OnDropDownClosing(e);
        }

        private RoutedPropertyChangingEventHandler<bool> _DropDownItemExChanged;

        public event RoutedPropertyChangingEventHandler<bool> DropDownItemExChanged
        {
            add { _DropDownItemExChanged += value; }
            remove { _DropDownItemExChanged -= value; }
        }
    }
}
