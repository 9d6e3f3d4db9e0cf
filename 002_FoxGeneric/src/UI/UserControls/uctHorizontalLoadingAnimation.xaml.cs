/*
 * Lets a brush dependency property recolour every ellipse in the control's grid: setting
 * AnimationColor fires the change callback, which passes the new brush to SetObjectColors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FoxGeneric.UI.UserControls
{
    public partial class uctHorizontalLoadingAnimation : UserControl
    {
        /// <summary>
        /// No default value is given, so the callback does not run until a brush is first set, and
        /// until then the ellipses keep their markup fill.
        /// </summary>
        public static readonly DependencyProperty AnimationColorProperty = DependencyProperty.Register(
            "AnimationColor",
            typeof(Brush),
            typeof(uctHorizontalLoadingAnimation),
            new PropertyMetadata(AnimationColorChangedCallBack));

        public Brush AnimationColor
        {
            get => (Brush)GetValue(AnimationColorProperty);

            set => SetValue(AnimationColorProperty, value);
        }

        private static void AnimationColorChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs e) =>
            ((uctHorizontalLoadingAnimation)obj).SetObjectColors((Brush)e.NewValue);

        public uctHorizontalLoadingAnimation() => InitializeComponent();

        private void SetObjectColors(Brush b)
        {
            // Every child is cast to Ellipse, so any other element type added to the grid throws
            // InvalidCastException.
            foreach (object o in this.grdContainer.Children)
                ((Ellipse)o).Fill = b;
        }
    }
}
