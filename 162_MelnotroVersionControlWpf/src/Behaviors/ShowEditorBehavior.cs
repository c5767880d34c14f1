/*
 * Behavior whose IsInEditMode property opens or closes the cell editor of its attached grid's
 * View. Changing the value does all the work through the property-changed callback, so the
 * behavior adds no event handlers of its own.
 */
using System.Windows;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.VersionControl.Wpf.Behaviors
{
    public class ShowEditorBehavior : Behavior<Grid>
    {
        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(ShowEditorBehavior),
                new PropertyMetadata(false, (s, e) =>
                {
                    // The callback does nothing when the owner is not a ShowEditorBehavior or is
                    // not yet attached, because grid is then null.
                    var grid = (s as ShowEditorBehavior)?.AssociatedObject;

                    if ((bool)e.NewValue)
                    {
                        if (grid?.View != null)
                        {
                            // Queued on the dispatcher at Render priority rather than run at once,
                            // so the editor opens after the current change completes. grid.View is
                            // read again when the action runs.
                            grid.Dispatcher.BeginInvoke(new System.Action(() => { grid.View.ShowEditor(true); }),
                                DispatcherPriority.Render);
                        }
                    }
                    else
                    {
                        // Hiding runs at once, with no null check on grid or View beyond the
                        // null-conditional operators.
                        grid?.View?.HideEditor();
                    }
                }));

        public static bool GetIsInEditMode(DependencyObject d)
        {
            return (bool)d.GetValue(IsInEditModeProperty);
        }

        public static void SetIsInEditMode(DependencyObject d, bool value)
        {
            d.SetValue(IsInEditModeProperty, value);
        }
    }
}
