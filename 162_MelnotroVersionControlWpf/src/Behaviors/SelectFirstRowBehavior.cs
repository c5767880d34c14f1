/*
 * Whenever the attached grid raises PropertyChanged and its SelectedItem is null, sets the view's
 * FocusedRowHandle to 0. The handler is added in OnAttached and removed in OnDetaching.
 */
using System.ComponentModel;
using System.Windows;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.VersionControl.Wpf.Behaviors
{
    public class SelectFirstRowBehavior : Behavior<Grid>
    {
        protected override void OnAttached()
        {
            AssociatedObject.PropertyChanged += AssociatedObject_PropertyChanged;
        }

        private void AssociatedObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change re-runs this check, so focus is only forced while nothing is
            // selected. An existing selection is never overridden.
            if (AssociatedObject.SelectedItem != null) return;
            AssociatedObject.View.FocusedRowHandle = 0;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PropertyChanged -= AssociatedObject_PropertyChanged;
        }
    }
}
