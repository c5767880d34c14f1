/*
 * Hooks the editor's EditValueChanging event for the bound DesignDocumentViewModel. On the
 * placeholder new row, choosing a scope group adds a constraint, a class name starts class
 * creation and other input is wiped. On existing rows, switching to a different group is refused.
 */
namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    using System.Windows;

    using Melnotro.ConstraintsManager.Abstractions;
    using Melnotro.ConstraintsManager.UI.Models.Constraint;
    using Melnotro.ConstraintsManager.UI.Models.Design;
    using Melnotro.ConstraintsManager.UI.ViewModels.Design;

    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid;

    public class AddConstraintBehavior : Behavior<BaseEdit>
    {
        /// <summary>
        /// Typed as object; only a DesignDocumentViewModel makes the handler act, so any other
        /// value leaves edits alone.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(object), typeof(AddConstraintBehavior));

        public object ViewModel
        {
            get => this.GetValue(ViewModelProperty);
            set => this.SetValue(ViewModelProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.EditValueChanging += this.EditValueChanging;
        }

        private void EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            // This placeholder-row block always returns, so the existing-row check below only sees
            // other rows.
            if (this.ViewModel is DesignDocumentViewModel designViewModel
             && (this.AssociatedObject.DataContext as EditGridCellData)?.RowData?.Row is EmptyDesignConstraintModel customDesign)
            {
                if (e.NewValue is IScopeGroupData g)
                {
                    designViewModel.AddConstraint(g);

                    // With a positive group number the selected value is rejected after the
                    // constraint is added; otherwise the editor accepts it.
                    if (customDesign.GroupNumber > 0)
                    {
                        e.IsCancel = true;
                        e.Handled = true;
                    }

                    return;
                }

                // add new class / name group
                // make front focus because of dialog call
                if (customDesign.IsClass && e.NewValue is string className && !string.IsNullOrEmpty(className))
                {
                    this.AssociatedObject.EditValue = string.Empty;
                    e.IsCancel = true;
                    e.Handled = true;
                    this.Dispatcher.BeginInvoke(
                        () => { designViewModel.TryCreateConstraintClass(customDesign.ConstraintsType, className); });

                    return;
                }

                // Other non-null input is cleared and rejected; a null value passes.
                if (e.NewValue != null)
                {
                    this.AssociatedObject.EditValue = string.Empty;
                    e.IsCancel = true;
                    e.Handled = true;
                }

                return;
            }

            // A row already holding a group accepts the same group again but refuses another; rows
            // without a group accept any value.
            if (this.ViewModel is DesignDocumentViewModel designDocumentViewModel
             && e.NewValue is IScopeGroupData group
             && (this.AssociatedObject.DataContext as EditGridCellData)?.RowData?.Row is DesignConstraintModel designConstraintModel
             && designConstraintModel.ScopeGroupData != null
             && !designConstraintModel.ScopeGroupData.Equals(group))
            {
                e.IsCancel = true;
                e.Handled = true;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Removes the handler attached in OnAttached so the editor holds no reference to this
            // behavior after detaching.
            this.AssociatedObject.EditValueChanging -= this.EditValueChanging;
        }
    }
}
