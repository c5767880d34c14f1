using Melnotro.ExtensibleLibraries.Wpf;
using DevExpress.Utils;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    /// <summary>
    /// Provides code-behind to handle the mouse-down events of the buttons
    /// built into the <see cref="EntityEdit"/> control, in cases where
    /// the combobox is not editable, because the containing <see cref="GridColumn"/>
    /// is not editable.
    /// </summary>
    /// <remarks>
    /// When the <see cref="GridColumn.AllowEditing"/> property of the column containing
    /// the <see cref="EntityEdit"/> is set to false
    /// (typically to prevent the user from editing the cell value of the cell through keyboard or other means, 
    /// but allowing through the command from the context menu of that entity edit control)
    /// then only the ComboBox (the EntityEdit property for some reason overrides
    /// AllowEditing and makes the ComboBox itself editable) is disabled.  The associated
    /// buttons (if present in the controls) are still clickable.  In this instance
    /// we want to route the click event to the associated button command.  This causes
    /// the combo box to populate with the correct values in the same way as if
    /// you ran the context menu item 'Insert a new <Entity>' etc.
    /// 
    /// This code-behind is added to each <see cref="TableViewEx"/> identified,
    /// as all standard WPF grids fail to generate preview mouse-down events.
    /// </remarks>
    public class EntityEditCellsInstantEditBehavior : System.Windows.Interactivity.Behavior<TableViewEx>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseDown += OnPreviewMouseDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseDown -= OnPreviewMouseDown;

            base.OnDetaching();
        }

        /// <summary>
        /// Although it is named a preview handler, it listens to MouseDown.
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var hitInfo = AssociatedObject?.CalcHitInfo(e.OriginalSource as DependencyObject);

                // hitInfo is null when AssociatedObject is null, which leads to the
                // NullReferenceException caught below.
                if (hitInfo.InRowCell)
                {
                    // get desired cell from the view

                    if (hitInfo.Column?.AllowEditing == DefaultBoolean.False)
                    {
                        // column does not allow editing so ensure mouse event really caused by buttons inside cell.

                        var cellEditor = AssociatedObject?.GetCellElementByRowHandleAndColumn(hitInfo.RowHandle, (ColumnBase)hitInfo.Column) as LightweightCellEditor;

                        if (cellEditor == null) return;
                        var entityEdit = LayoutHelper.FindElementByType<EntityEdit>(cellEditor);

                        if (entityEdit == null) return;
                        // The hit is tested inside the EntityEdit so that only clicks that land on
                        // one of its buttons are handled.
                        var fe = VisualTreeHelper.HitTest(entityEdit, e.GetPosition(entityEdit))?.VisualHit as FrameworkElement;

                        var button = fe?.Parent as Button;

                        if (button == null)
                        {
                            // The hit element can be the button's direct child or an element
                            // inside its template, so both parents are checked.
                            button = fe?.TemplatedParent as Button;
                        }

                        if (button != null)
                        {
                            if (button.Command?.CanExecute(null) == true)
                            {
                                // The command runs with a null parameter, so any CommandParameter
                                // set on the button is ignored.
                                button.Command?.Execute(null);
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
                //Occurs when trying to resize the window larger then available area
            }
        }
    }
}
