/*
 * Shows a spinning wait indicator. When the control loads, nine ellipses are placed on a circle,
 * and a dispatcher timer rotates them while the control is visible. Setting AnimationColor
 * repaints every Ellipse on the canvas. Visibility changes start or stop the timer, and unloading
 * stops it. Start and Stop add and remove the tick handler along with starting and stopping the
 * timer.
 */
namespace FoxGeneric.UI.UserControls
{
    using System;   
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Threading;

    public partial class uctSyncWait : UserControl
	{
        public static readonly DependencyProperty AnimationColorProperty = DependencyProperty.Register("AnimationColor", typeof(Brush), typeof(uctSyncWait), new PropertyMetadata(new PropertyChangedCallback(AnimationColorChangedCallBack)));
        private readonly DispatcherTimer animationTimer;

        public Brush AnimationColor
        {
            get { return (Brush)this.GetValue(AnimationColorProperty); }
            set { this.SetValue(AnimationColorProperty, value); }
        }

        private static void AnimationColorChangedCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((uctSyncWait)obj).SetObjectColors((Brush)e.NewValue);
        }

		public uctSyncWait()
		{
            this.InitializeComponent();
            // ContextIdle priority lets ticks run only after higher-priority dispatcher work, so
            // the spinner yields to layout and input.
            animationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, this.Dispatcher);
            animationTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);
        }

        private void SetObjectColors(Brush b)
        {
            foreach (object c in cnvAnimationContainer.Children)
            {
                if (c is Ellipse)
                    ((Ellipse)c).Fill = b;
            }
        }

        private void Start()
        {
            animationTimer.Tick += new EventHandler(HandleAnimationTick);
            animationTimer.Start();
        }

        private void Stop()
        {
            animationTimer.Stop();
            animationTimer.Tick -= new EventHandler(HandleAnimationTick);
        }

        private void HandleAnimationTick(object sender, EventArgs e)
        {
            // Each 75 ms tick turns the spinner 36 degrees, so a full turn takes ten ticks, or 750
            // ms. The modulo keeps the angle within 0 to 359.
            SpinnerRotate.Angle = (SpinnerRotate.Angle + 36) % 360;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // A step of 0.2π is 36 degrees, so positions 0 to 8 fill nine of ten slots on the
            // circle and leave one gap.
            SetPosition(C0, Math.PI, 0, 0.2 * Math.PI);
            SetPosition(C1, Math.PI, 1, 0.2 * Math.PI);
            SetPosition(C2, Math.PI, 2, 0.2 * Math.PI);
            SetPosition(C3, Math.PI, 3, 0.2 * Math.PI);
            SetPosition(C4, Math.PI, 4, 0.2 * Math.PI);
            SetPosition(C5, Math.PI, 5, 0.2 * Math.PI);
            SetPosition(C6, Math.PI, 6, 0.2 * Math.PI);
            SetPosition(C7, Math.PI, 7, 0.2 * Math.PI);
            SetPosition(C8, Math.PI, 8, 0.2 * Math.PI);
        }

        private void SetPosition(Ellipse ellipse, double offset, double posOffSet, double step)
        {
            // Both coordinates lie on a radius-50 circle centred at (50,50). For position 0, the
            // angle is π, giving Left 50 and Top 0 (top centre). For position 1, the angle is
            // 1.2π, giving Left ≈ 20.6 and Top ≈ 9.5.
            ellipse.SetValue(Canvas.LeftProperty, 50 + Math.Sin(offset + posOffSet * step) * 50);
            ellipse.SetValue(Canvas.TopProperty, 50 + Math.Cos(offset + posOffSet * step) * 50);
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            Stop();
        }

        private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool isVisible = (bool)e.NewValue;
            if (isVisible)
                Start();
            else
                Stop();
        }
	}
}
