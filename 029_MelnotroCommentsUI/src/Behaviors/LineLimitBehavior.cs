using System;
using System.Windows;
using System.Windows.Interactivity;

namespace Melnotro.Comments.UI.Behaviors
{
    /// <summary>
    /// The behavior to limit the number of lines in the attached control.
    /// </summary>
    public class LineLimitBehavior : Behavior<FrameworkElement>
    {   
        /// <summary>
        /// Defaults to true, so the cap applies as soon as the limit is exceeded unless a binding
        /// turns it off.
        /// </summary>
        public static readonly DependencyProperty IsLineLimitEnabledProperty =
            DependencyProperty.RegisterAttached("IsLineLimitEnabled", typeof(bool), typeof(LineLimitBehavior),
                new PropertyMetadata(true, OnLineLimitChanged));

        /// <summary>
        /// Set by the size handler below; a change here is what recomputes MaxHeight, so the cap
        /// only follows a measured overflow.
        /// </summary>
        public static readonly DependencyProperty IsLineLimitExceededProperty =
            DependencyProperty.RegisterAttached("IsLineLimitExceeded", typeof(bool), typeof(LineLimitBehavior),
                new PropertyMetadata(false, OnLineLimitChanged));

        /// <summary>
        /// The height of one line.
        /// </summary>
        public int LineHeight { get; set; }

        /// <summary>
        /// The maximum number of lines a text can be displayed over.
        /// </summary>
        public int MaxLines { get; set; }

        /// <summary>
        /// Whether the line is limited or not.
        /// </summary>
        public bool IsLineLimitEnabled
        {
            get => (bool)GetValue(IsLineLimitEnabledProperty);
            set => SetValue(IsLineLimitEnabledProperty, value);
        }

        /// <summary>
        /// Whether the line limit is exceeded or not.
        /// </summary>
        public bool IsLineLimitExceeded
        {
            get => (bool)GetValue(IsLineLimitExceededProperty);
            set => SetValue(IsLineLimitExceededProperty, value);
        }       

        /// <summary>
        /// Static callback shared by both properties; it does nothing until the behavior is
        /// attached.
        /// </summary>
        private static void OnLineLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LineLimitBehavior instance && instance.AssociatedObject != null)
            {
                instance.UpdateMaxHeight();
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
        }

        private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                // The threshold is LineHeight * MaxLines, e.g. 16 * 3 = 48. A height of exactly 48
                // leaves the flag unchanged, and with both values at zero any positive height
                // counts as exceeded.
                if (IsLineLimitExceeded && e.NewSize.Height < LineHeight * MaxLines)
                {
                    IsLineLimitExceeded = false;
                }
                else if (!IsLineLimitExceeded && e.NewSize.Height > LineHeight * MaxLines)
                {
                    IsLineLimitExceeded = true;
                }
            }
        }

        /// <summary>
        /// With the cap active the element is clipped to LineHeight * MaxLines; otherwise
        /// PositiveInfinity removes the limit.
        /// </summary>
        private void UpdateMaxHeight()
        {
            var maxHeight = IsLineLimitEnabled && IsLineLimitExceeded ? LineHeight * MaxLines : Double.PositiveInfinity;

            AssociatedObject.MaxHeight = maxHeight;
        }
    }
}
