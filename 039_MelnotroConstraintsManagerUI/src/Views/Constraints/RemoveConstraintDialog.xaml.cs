/*
 * Confirmation dialog for deleting a constraint profile, bound to a DeleteUsedConstraintViewModel.
 * It reports the choice through DialogResult: true for OK, false for Cancel or Escape.
 */
namespace Melnotro.ConstraintsManager.UI.Views.Constraints
{
    using System.Windows.Input;

    using Melnotro.ConstraintsManager.UI.ViewModels.Constraints;

    /// <summary>
    /// Interaction logic for RemoveConstraintDialog.xaml
    /// </summary>
    public partial class RemoveConstraintDialog
    {
        private const string DialogType = "Constraint Profile";

        public RemoveConstraintDialog(DeleteUsedConstraintViewModel dataContext)
        {
            InitializeComponent();
            // The title names the profile being deleted: "Delete Constraint Profile: " followed by
            // SourceName.
            this.Title = $"Delete {DialogType}: {dataContext.SourceName}";
            this.DataContext = dataContext;
        }

        private void OnOkClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void OnCancelClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape is treated the same as Cancel.
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
            }
        }
    }
}
