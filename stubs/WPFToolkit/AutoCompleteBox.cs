// Stand-in for the WPF Toolkit's AutoCompleteBox (assembly System.Windows.Controls.Input.Toolkit,
// not served for net48): a text box whose typed text filters ItemsSource into a drop-down list,
// built on WPF's own TextBox, Popup and ListBox, with the members the product uses.
using System.Collections;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public delegate void RoutedPropertyChangingEventHandler<T>(object sender, RoutedPropertyChangingEventArgs<T> e);

    public class RoutedPropertyChangingEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangingEventArgs(DependencyProperty property, T oldValue, T newValue, bool isCancelable)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
            IsCancelable = isCancelable;
        }

        public DependencyProperty Property { get; private set; }
        public T OldValue { get; private set; }
        public T NewValue { get; set; }
        public bool IsCancelable { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>The list an AutoCompleteBox offers its matches in.</summary>
    public interface ISelectionAdapter
    {
        object SelectedItem { get; set; }
        IEnumerable ItemsSource { get; set; }
    }

    public class AutoCompleteBox : Control
    {
        public static readonly DependencyProperty TextBoxStyleProperty = DependencyProperty.Register("TextBoxStyle", typeof(Style), typeof(AutoCompleteBox));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AutoCompleteBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(AutoCompleteBox));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(AutoCompleteBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly ListBoxAdapter _List = new ListBoxAdapter();
        private readonly Popup _Popup = new Popup { StaysOpen = false };
        private TextBox _Text;

        public AutoCompleteBox()
        {
            FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBox), "Text");
            grid.AppendChild(text);
            Template = new ControlTemplate(typeof(AutoCompleteBox)) { VisualTree = grid };
            _Popup.Child = _List;
            _List.SelectionChanged += (s, e) => { if (_List.SelectedItem != null) Commit(); };
        }

        public Style TextBoxStyle { get { return (Style)GetValue(TextBoxStyleProperty); } set { SetValue(TextBoxStyleProperty, value); } }
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        public ISelectionAdapter SelectionAdapter { get { return _List; } }
        public bool IsDropDownOpen { get { return _Popup.IsOpen; } }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _Text = Template.FindName("Text", this) as TextBox;
            if (_Text == null)
                return;
            if (TextBoxStyle != null)
                _Text.Style = TextBoxStyle;
            _Text.Text = Text;
            _Text.TextChanged += (s, e) => { Text = _Text.Text; Filter(); };
            _Text.PreviewKeyDown += (s, e) => { if (e.Key == Key.Down && _Popup.IsOpen) _List.Focus(); if (e.Key == Key.Escape) Close(); };
            _Popup.PlacementTarget = _Text;
        }

        /// <summary>Offers the items whose text starts with what was typed, ignoring case.</summary>
        private void Filter()
        {
            string typed = Text ?? string.Empty;
            var matches = ItemsSource == null || typed.Length == 0 ? new object[0]
                : ItemsSource.Cast<object>().Where(i => i != null && i.ToString().StartsWith(typed, StringComparison.CurrentCultureIgnoreCase)).ToArray();
            _List.ItemsSource = matches;
            _Popup.IsOpen = matches.Length > 0;
        }

        private void Commit()
        {
            SelectedItem = _List.SelectedItem;
            if (_Text != null)
                _Text.Text = SelectedItem.ToString();
            Close();
        }

        private void Close()
        {
            if (!_Popup.IsOpen)
                return;
            RoutedPropertyChangingEventArgs<bool> args = new RoutedPropertyChangingEventArgs<bool>(null, true, false, true);
            OnDropDownClosing(args);
            if (!args.Cancel)
                _Popup.IsOpen = false;
        }

        protected virtual void OnDropDownClosing(RoutedPropertyChangingEventArgs<bool> e)
        {
        }

        private class ListBoxAdapter : ListBox, ISelectionAdapter
        {
        }
    }
}
