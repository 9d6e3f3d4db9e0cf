/*
 * Draws nine ellipses on a circle of radius 50 around (50,50) and turns them with SpinnerRotate. A
 * timer on the UI thread adds 36 degrees every 75 ms. The handlers start the timer when visibility
 * turns true, and stop it when visibility turns false or the control unloads. AnimationColor
 * repaints every ellipse through SetObjectColors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace FoxGeneric.UI.UserControls
{
    public partial class uctLoadingWait : UserControl
    {
        public static readonly DependencyProperty AnimationColorProperty =
            DependencyProperty.Register("AnimationColor", typeof(Brush), typeof(uctLoadingWait), new PropertyMetadata(AnimationColorChangedCallBack));

        public Brush AnimationColor
        {
            get => (Brush)GetValue(AnimationColorProperty);

            set => SetValue(AnimationColorProperty, value);
        }

        /// <summary>
        /// Write-only: the value goes straight to the label and cannot be read back.
        /// </summary>
        public string Text
        {
            set => this.lblText.Content = value;
        }

        private static void AnimationColorChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs e) =>
            ((uctLoadingWait)obj).SetObjectColors((Brush)e.NewValue);

        private readonly DispatcherTimer animationTimer;

        public uctLoadingWait()
        {
            InitializeComponent();
            // The timer ticks on this control's dispatcher at a low priority, below input and
            // rendering.
            this.animationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, this.Dispatcher);
            this.animationTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);
        }

        private void SetObjectColors(Brush b)
        {
            foreach (object o in this.cnvAnimationContainer.Children)
                ((Ellipse)o).Fill = b;
        }

        // Methods
        private void Start()
        {
            // Start and Stop pair the handler subscription with the timer state, so each Start
            // needs a matching Stop to keep a single subscription.
            this.animationTimer.Tick += this.HandleAnimationTick;
            this.animationTimer.Start();
        }

        private void Stop()
        {
            this.animationTimer.Stop();
            this.animationTimer.Tick -= this.HandleAnimationTick;
        }

        /// <summary>
        /// Each tick adds 36 degrees and wraps at 360, so 324 becomes 0; ten ticks, or 750 ms, make
        /// one full turn.
        /// </summary>
        private void HandleAnimationTick(object sender, EventArgs e) =>
            this.SpinnerRotate.Angle = (this.SpinnerRotate.Angle + 36) % 360;

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            this.SetPosition(this.C0, Math.PI, 0, 0.6283185307179586);
            this.SetPosition(this.C1, Math.PI, 1, 0.6283185307179586);
            this.SetPosition(this.C2, Math.PI, 2, 0.6283185307179586);
            this.SetPosition(this.C3, Math.PI, 3, 0.6283185307179586);
            this.SetPosition(this.C4, Math.PI, 4, 0.6283185307179586);
            this.SetPosition(this.C5, Math.PI, 5, 0.6283185307179586);
            this.SetPosition(this.C6, Math.PI, 6, 0.6283185307179586);
            this.SetPosition(this.C7, Math.PI, 7, 0.6283185307179586);
            this.SetPosition(this.C8, Math.PI, 8, 0.6283185307179586);
        }

        private void SetPosition(Ellipse ellipse, double offset, double posOffSet, double step)
        {
            // The angle is offset plus index times step, with sine driving Left and cosine driving
            // Top. For index 0 the angle is π, which gives Left 50 and Top 50 - 50 = 0.
            ellipse.SetValue(Canvas.LeftProperty, 50.0 + (Math.Sin(offset + (posOffSet * step)) * 50.0));
            ellipse.SetValue(Canvas.TopProperty, 50.0 + (Math.Cos(offset + (posOffSet * step)) * 50.0));
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e) => this.Stop();

        private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // e.NewValue is the new IsVisible value, boxed as a bool.
            var visible = (bool)e.NewValue;

            if (visible)
                this.Start();
            else
                this.Stop();
        }
    }
}
