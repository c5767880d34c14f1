/*
 * Modal dialog for adding or editing a constraint profile or group. It binds to the given
 * EditConstraintViewModel, subscribes it to notifications on creation and unsubscribes it when
 * closed by OK, Cancel or Escape.
 */
namespace Melnotro.ConstraintsManager.UI.Views.Constraints
{
    using System.Windows.Input;

    using Melnotro.ConstraintsManager.UI.Models.Constraint;
    using Melnotro.ConstraintsManager.UI.ViewModels.Constraints;

    /// <summary>
    /// Interaction logic for EditConstraintDialog.xaml
    /// </summary>
    public partial class EditConstraintDialog
    {
        private const string DialogType = "Constraint Profile";

        private readonly EditConstraintViewModel viewModel;

        public EditConstraintDialog(EditConstraintViewModel dataContext)
        {
            InitializeComponent();
            // Edit mode shows "Edit" plus the item name; otherwise the title is "Add Group" for
            // group sets and "Add Constraint Profile" for any other type.
            this.Title = dataContext.IsEditMode
                             ? $"Edit {dataContext.Name}"
                             : $"Add {(dataContext.Type == ConstraintSetType.Group ? "Group" : DialogType)}";
            this.DataContext = dataContext;
            this.viewModel = dataContext;
            this.viewModel.SubscribeNotifications();
        }

        private void OnOkClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and hands this value back
            // to the caller.
            this.DialogResult = true;
            this.viewModel.UnSubscribeNotifications();
        }

        private void OnCancelClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.viewModel.UnSubscribeNotifications();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
                this.viewModel.UnSubscribeNotifications();
            }
        }
    }
}
