/*
 * Toggle button whose clicks change its checked state only when ToggleOnClick is true. With the
 * default of false, the state changes only when it is set or bound.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace ConstraintsManager.UI.Controls.LockableToggle
{
    public class LockableToggleButton : ToggleButton
    {
        // Using a DependencyProperty as the backing store for ToggleOnClick.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ToggleOnClickProperty =
            DependencyProperty.Register("ToggleOnClick", typeof(bool), typeof(LockableToggleButton), new UIPropertyMetadata(false));

        /// <summary>
        /// Skipping base.OnToggle is what blocks the state change a click would make.
        /// </summary>
        protected override void OnToggle()
        {
            if (ToggleOnClick)
            {
                base.OnToggle();
            }
        }

        public bool ToggleOnClick
        {
            get => (bool)GetValue(ToggleOnClickProperty);
            set => SetValue(ToggleOnClickProperty, value);
        }
    }
}
