/*
 * Turns a left-button row double-click and, optionally, an Enter key press on the attached
 * TableView into the execution of RowDoubleClickCommand with CommandParameter. Both paths go
 * through CanExecuteCommand before ExecuteCommand, and mark the event handled only when the
 * command runs. IsEnabled only adds or removes the double-click subscription; the Enter path is
 * controlled separately by IsDefaultEnterCommand.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.VersionControl.Contracts.Models;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace Melnotro.VersionControl.Wpf.Behaviors
{
    public class TableViewRowDoubleClickBehavior : Behavior<TableView>
    {
        public static readonly DependencyProperty RowDoubleClickCommandProperty = DependencyProperty.Register(
            nameof(RowDoubleClickCommand),
            typeof(ICommand),
            typeof(TableViewRowDoubleClickBehavior));

        /// <summary>
        /// Typed as Repository, so the command always receives this bound value rather than the row
        /// taken from the click or key event.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter),
            typeof(Repository),
            typeof(TableViewRowDoubleClickBehavior));

        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(
            nameof(IsEnabled),
            typeof(bool),
            typeof(TableViewRowDoubleClickBehavior),
            new PropertyMetadata((s, e) =>
            {
                // Unsubscribing first keeps the handler attached at most once; a change to false
                // detaches it (OnAttached subscribes whatever IsEnabled is). A change before
                // attaching is ignored here.
                var r = s as TableViewRowDoubleClickBehavior;
                if (r != null && r.AssociatedObject != null)
                {
                    r.AssociatedObject.RowDoubleClick -= r.AssociatedObject_RowDoubleClick;
                    if ((bool)e.NewValue)
                        r.AssociatedObject.RowDoubleClick += r.AssociatedObject_RowDoubleClick;
                }
            }));


        /// <summary>
        /// Defaults to false, so Enter is ignored unless this is set.
        /// </summary>
        public static readonly DependencyProperty IsDefaultEnterCommandProperty = DependencyProperty.Register(
            nameof(IsDefaultEnterCommand),
            typeof(bool),
            typeof(TableViewRowDoubleClickBehavior),
            new PropertyMetadata(false));

        public ICommand RowDoubleClickCommand
        {
            get => (ICommand)GetValue(RowDoubleClickCommandProperty);
            set => SetValue(RowDoubleClickCommandProperty, value);
        }

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public bool IsDefaultEnterCommand
        {
            get => (bool)GetValue(IsDefaultEnterCommandProperty);
            set => SetValue(IsDefaultEnterCommandProperty, value);
        }

        public Repository CommandParameter
        {
            get => (Repository)GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttached()
        {
            AssociatedObject.RowDoubleClick += AssociatedObject_RowDoubleClick;
            AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RowDoubleClick -= AssociatedObject_RowDoubleClick;
            AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
        }

        /// <summary>
        /// CanExecute is checked before the button, so a right double-click on an executable
        /// command still returns without handling. Only a left double-click runs the command and
        /// sets Handled.
        /// </summary>
        public void AssociatedObject_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            if (!CanExecuteCommand())
                return;

            if (e.ChangedButton != MouseButton.Left)
                return;

            ExecuteCommand();
            e.Handled = true;
        }

        /// <summary>
        /// PreviewKeyDown tunnels, so setting Handled stops the matching KeyDown from reaching the
        /// grid's own Enter handling. Other keys, or Enter when the command cannot run, pass
        /// through untouched.
        /// </summary>
        protected void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!IsDefaultEnterCommand || e.Key != Key.Enter)
                return;

            if (!CanExecuteCommand())
                return;

            ExecuteCommand();
            e.Handled = true;
        }

        /// <summary>
        /// A null command yields false, so both handlers quietly do nothing until
        /// RowDoubleClickCommand is bound.
        /// </summary>
        private bool CanExecuteCommand()
        {
            return RowDoubleClickCommand != null && RowDoubleClickCommand.CanExecute(CommandParameter);
        }

        private void ExecuteCommand()
        {
            RowDoubleClickCommand.Execute(CommandParameter);
        }
    }
}
