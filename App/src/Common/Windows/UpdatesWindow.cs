/*
 * A single update-status window whose layout follows two dependency properties bound to its data
 * context. State picks which tagged child grid of GridHolder is visible, and HeightSmooth drives
 * an eased animation of the height of This. Current creates the window on first access and clears
 * the reference when it closes, so the next access builds a new one.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Common.WinInterop.Helpers;

namespace Common.Windows
{
    public enum UpdateWindowState
    {
        Checking,
        NoUpdates,
        UpdateAvailable,
        Downloading,
        Verifying,
        ErrorOccurred
    }

    public sealed partial class UpdatesWindow : Window
    {

#region Static

        /// <summary>
        /// Cleared by the Closed handler, so a closed window is never handed out again.
        /// </summary>
        private static UpdatesWindow _current;
        public static UpdatesWindow Current
        {
            get { return _current ?? (_current = new UpdatesWindow()); }
        }

        /// <summary>
        /// Starts at Checking, and every change runs StatePropertyChanged to swap the visible grid.
        /// </summary>
        public static DependencyProperty StateProperty = DependencyProperty.Register(
            "State", typeof (Common.Enums.UpdateWindowState), typeof (UpdatesWindow),
            new FrameworkPropertyMetadata(Common.Enums.UpdateWindowState.Checking, StatePropertyChanged));


        /// <summary>
        /// Each change after the starting 140 animates from the previous value rather than jumping.
        /// </summary>
        public static readonly DependencyProperty HeightSmoothProperty =
            DependencyProperty.Register(
                "HeightSmooth",
                typeof (double),
                typeof (UpdatesWindow),
                new PropertyMetadata(
                    140d,
                    HeightSmoothChanged));

#endregion

        private UpdatesWindow()
        {
            this.InitializeComponent();
            // Two-way, so a height set on this side is pushed back to the data context's
            // HeightSmooth.
            BindingOperations.SetBinding(this, HeightSmoothProperty,
                                         new Binding("HeightSmooth") { Mode = BindingMode.TwoWay });
            BindingOperations.SetBinding(this, StateProperty, new Binding("State"));
            // Property callbacks fire only on a change, so the starting state is applied here by
            // hand.
            StatePropertyChanged(this, new DependencyPropertyChangedEventArgs(StateProperty, null, State));
            Closed += (sender, args) => _current = null;
        }


        public Common.Enums.UpdateWindowState State
        {
            get { return (Common.Enums.UpdateWindowState)GetValue(StateProperty); }
            private set { SetValue(StateProperty, value); }
        }

        public double HeightSmooth
        {
            get { return (double)GetValue(HeightSmoothProperty); }
            private set { SetValue(HeightSmoothProperty, value); }
        }

        public static void HeightSmoothChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var window = obj as UpdatesWindow;
            // An unchanged value starts no animation.
            if (window == null || ((double) args.NewValue).Equals((double) args.OldValue)) return;
            // For example, 140 to 200 grows over 250 ms, and HoldEnd keeps 200 once the animation
            // ends.
            var anim = new DoubleAnimation
                {
                    From = (double) args.OldValue,
                    To = (double) args.NewValue,
                    Duration = TimeSpan.FromMilliseconds(250),
                    EasingFunction = new CubicEase(),
                    FillBehavior = FillBehavior.HoldEnd
                };

            window.This.BeginAnimation(HeightProperty, anim);
        }

        /// <summary>
        /// Shows only the grid whose Tag the state's name starts with.
        /// </summary>
        public static void StatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var window = obj as UpdatesWindow;
            if (window == null) return;
            // Grids without a Tag are left as they are. A NoUpdates state shows a grid tagged
            // "No".
            foreach (var grid in window.GridHolder.Children.OfType<Grid>().Where(g => g.Tag != null))
                grid.Visibility = args.NewValue.ToString().StartsWith((string) grid.Tag) ? Visibility.Visible : Visibility.Collapsed;
        }

#region Events

        private void OnClickOpenDownloadPage(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            // The button's text is the link, so a button with non-text or empty content does
            // nothing.
            var link = btn.Content as String;
            if (String.IsNullOrEmpty(link)) return;
            ProcessHelper.SafeStartBrowserLink(link);
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so it must run from a press of that
            // button.
            DragMove();
        }

#endregion

    }

}
