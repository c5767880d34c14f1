/*
 * Keeps a grid column's Width in step with its ActualWidth. OnAttached binds ActualWidth into a
 * private dependency property, and that property's change callback writes each new value back as
 * the column's Width. For example, an ActualWidth of 120 becomes a fixed Width of 120.
 */
namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Grid;
    using System.Windows;
    using System.Windows.Data;

    public class TwoWaysWidthBindingBehavior : Behavior<GridColumn>
    {
        protected static readonly DependencyProperty ColumnActualWidthProperty =
            DependencyProperty.Register("ColumnActualWidth", typeof(double), typeof(TwoWaysWidthBindingBehavior), new PropertyMetadata(0.0, (d, e) =>
            {
                var behavior = (TwoWaysWidthBindingBehavior)d;
                // ClearValue in OnDetaching returns the property to its default of 0.0. This guard
                // stops that reset from shrinking the column to zero width.
                if (behavior.isDetaching)
                    return;
                behavior.AssociatedObject.SetValue(BaseColumn.WidthProperty, new GridColumnWidth((double)e.NewValue));
            }));

        private bool isDetaching;

        protected double ColumnActualWidth
        {
            get => (double)GetValue(ColumnActualWidthProperty);
            set => SetValue(ColumnActualWidthProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            BindingOperations.SetBinding(this, ColumnActualWidthProperty, new Binding("ActualWidth")
            {
                Source = AssociatedObject
            });
        }

        protected override void OnDetaching()
        {
            isDetaching = true;
            ClearValue(ColumnActualWidthProperty);
            isDetaching = false;
            base.OnDetaching();
        }
    }
}
