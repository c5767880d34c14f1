/*
 * Steps the scroll position of a target ListView by a fixed StepSize along one axis, through two
 * commands and a read-only CanScroll flag. When Target is set, and again when this control loads,
 * the first ScrollViewer found inside the list view becomes the ScrollViewer property. Its setter
 * detaches the previous viewer and watches the new viewer's scrollable width or height through a
 * property descriptor. Each change of that extent recomputes CanScroll. Both step commands round
 * the current offset to the nearest whole step, move one step, and clamp the result to the range
 * from 0 to the scrollable extent.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Extensions;

namespace Melnotro.LayerStackManager.UI.Controls
{
    public class StepScroll : Control
    {
        /// <summary>
        /// Changes to Target immediately look up the new list view's ScrollViewer through the
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register(nameof(Target), typeof(ListView), typeof(StepScroll),
                new FrameworkPropertyMetadata(null, OnTargetChanged));

        /// <summary>
        /// Defaults to one device-independent unit per step.
        /// </summary>
        public static readonly DependencyProperty StepSizeProperty =
            DependencyProperty.Register(nameof(StepSize), typeof(double), typeof(StepScroll),
                new FrameworkPropertyMetadata(1.0, OnStepChanged));

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(StepScroll),
                new FrameworkPropertyMetadata(Orientation.Horizontal, OnOrientationChanged));

        /// <summary>
        /// The key stays private so that only this class can set CanScroll through the property
        /// system. Outside code only sees the public CanScrollProperty.
        /// </summary>
        private static readonly DependencyPropertyKey canScrollPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(CanScroll), typeof(bool), typeof(StepScroll),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty CanScrollProperty = canScrollPropertyKey.DependencyProperty;

        static StepScroll()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StepScroll),
                new FrameworkPropertyMetadata(typeof(StepScroll)));
        }

        /// <summary>
        /// ScrollViewer raises no event when ScrollableWidth or ScrollableHeight changes, so these
        /// per-instance descriptors subscribe to value changes on a particular viewer instead.
        /// </summary>
        private readonly DependencyPropertyDescriptor scrollableWidthDescriptor =
            DependencyPropertyDescriptor.FromProperty(ScrollViewer.ScrollableWidthProperty, typeof(ScrollViewer));

        private readonly DependencyPropertyDescriptor scrollableHeightDescriptor =
            DependencyPropertyDescriptor.FromProperty(ScrollViewer.ScrollableHeightProperty, typeof(ScrollViewer));

        public StepScroll()
        {
            Loaded += StepScroll_Loaded;
            Unloaded += StepScroll_Unloaded;
            StepPrevCommand = new RelayCommand<object>(StepPrev, p => CanStepPrev(p));
            StepNextCommand = new RelayCommand<object>(StepNext, p => CanStepNext(p));
        }

        public ListView Target
        {
            get => (ListView)GetValue(TargetProperty);
            set => SetValue(TargetProperty, value);
        }

        public double StepSize
        {
            get => (double)GetValue(StepSizeProperty);
            set => SetValue(StepSizeProperty, value);
        }

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public bool CanScroll
        {
            get => (bool)GetValue(CanScrollProperty);
            set => SetValue(canScrollPropertyKey, value);
        }

        protected ScrollViewer ScrollViewer
        {
            get => scrollViewer;
            set
            {
                // Returns early for the same viewer, so its handler is not removed and added
                // again.
                if (object.Equals(scrollViewer, value))
                    return;

                // Unbinding has to happen before the field is replaced, because UnbindScrollViewer
                // removes the handler from whatever ScrollViewer currently returns.
                if (scrollViewer != null)
                    UnbindScrollViewer();

                scrollViewer = value;

                if (scrollViewer != null)
                    BindScrollViewer();

                // Runs for null as well: ScrollableSize is then null, null > 0 is false, and
                // CanScroll becomes false.
                UpdateCanScroll();
            }
        }

        private ScrollViewer scrollViewer;

        private static void OnTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((StepScroll)d).OnTargetChanged((ListView)e.OldValue, (ListView)e.NewValue);
        }

        private static void OnStepChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((StepScroll)d).OnStepChanged((double)e.OldValue, (double)e.NewValue);
        }

        private static void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((StepScroll)d).OnOrientationChanged((Orientation)e.OldValue, (Orientation)e.NewValue);
        }

        private void OnTargetChanged(ListView oldValue, ListView newValue)
        {
            // Takes the first ScrollViewer that FindVisualChildren yields, or null when the target
            // is null or none is found.
            ScrollViewer = newValue?.FindVisualChildren<ScrollViewer>().FirstOrDefault();
        }

        private void OnStepChanged(double oldValue, double newValue)
        {
        }

        private void OnOrientationChanged(Orientation oldValue, Orientation newValue)
        {
        }

        private void StepScroll_Loaded(object sender, RoutedEventArgs e)
        {
            // Repeats the lookup on load, so a viewer that was not found when Target was set is
            // picked up at this point.
            ScrollViewer = Target?.FindVisualChildren<ScrollViewer>().FirstOrDefault();
        }

        private void StepScroll_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the viewer removes the descriptor handler, which the descriptor would
            // otherwise keep referencing after the control leaves the tree.
            ScrollViewer = null;
        }

        private void BindScrollViewer()
        {
            if (Orientation == Orientation.Horizontal)
                scrollableWidthDescriptor.AddValueChanged(ScrollViewer, ScrollableSizeChanged);
            else
                scrollableHeightDescriptor.AddValueChanged(ScrollViewer, ScrollableSizeChanged);
        }

        private void UnbindScrollViewer()
        {
            if (Orientation == Orientation.Horizontal)
                scrollableWidthDescriptor.RemoveValueChanged(ScrollViewer, ScrollableSizeChanged);
            else
                scrollableHeightDescriptor.RemoveValueChanged(ScrollViewer, ScrollableSizeChanged);
        }

        private void ScrollableSizeChanged(object sender, EventArgs e)
        {
            UpdateCanScroll();
        }

        private void UpdateCanScroll()
        {
            CanScroll = ScrollableSize > 0;
        }

        /// <summary>
        /// Null when there is no viewer, so every comparison with it is false.
        /// </summary>
        private double? ScrollableSize => Orientation == Orientation.Horizontal
            ? ScrollViewer?.ScrollableWidth
            : ScrollViewer?.ScrollableHeight;

        private double? Offset
        {
            get
            {
                return Orientation == Orientation.Horizontal
                    ? ScrollViewer?.HorizontalOffset
                    : ScrollViewer?.VerticalOffset;
            }
            set
            {
                // A null offset, for example from a missing viewer, is ignored rather than
                // scrolling to 0.
                if (value == null)
                    return;
                if (Orientation == Orientation.Horizontal)
                    ScrollViewer?.ScrollToHorizontalOffset(value.Value);
                else
                    ScrollViewer?.ScrollToVerticalOffset(value.Value);
            }
        }

        public ICommand StepPrevCommand { get; }

        private void StepPrev(object dummy)
        {
            // The ?? applies to the whole quotient, so a null offset yields step index 0 and the
            // target offset 0. Math.Round uses round-half-to-even: offset 95 with step 40 gives
            // 2.375, rounded to 2, so the new offset is 40; offset 60 gives 1.5, rounded to 2,
            // also 40. Math.Max stops the result at offset 0.
            Offset = Math.Max(0, Math.Round(Offset / StepSize ?? 0) - 1) * StepSize;
        }

        private bool CanStepPrev(object dummy)
        {
            // False when there is no viewer, because a lifted comparison with null is false.
            return Offset > 0;
        }

        public ICommand StepNextCommand { get; }

        private void StepNext(object dummy)
        {
            Offset = GetNextStepOffset();
        }

        private bool CanStepNext(object dummy)
        {
            // Enabled only while the offset is below the scrollable extent. With extent 100,
            // offset 95 and step 40, the next offset is Min(100, 120) = 100, so the command stays
            // enabled and moves to the end.
            return Offset < ScrollableSize && ScrollableSize >= GetNextStepOffset();
        }

        private double GetNextStepOffset()
        {
            // Rounds the current step index up by one; offset 95 with StepSize 40 gives index 3
            // and offset 120. The Min keeps the resulting offset within ScrollableSize.
            return Math.Min(ScrollableSize ?? 0, (Math.Round(Offset / StepSize ?? 0) + 1) * StepSize);
        }
    }
}
