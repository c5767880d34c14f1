/*
 * Builds the update-parameters dialog in code: a line describing where the parameters come from, a
 * list of the library component's parameters, a list of the variants, and an OK button wired to
 * the view model's apply command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melnotro.VariantManager.UI.ViewModels.Parameters;

namespace Melnotro.VariantManager.UI.Views.Variants;

/// <summary>
/// The update-parameters dialog: the library component's parameters and the variants to copy the
/// checked ones to; applying the changes closes it with a true result.
/// </summary>
public class UpdateVariantsParametersDialog : Window
{
    public UpdateVariantsParametersDialog(UpdateVariantsParametersViewModel viewModel)
    {
        DataContext = viewModel;
        Title = Properties.Resources.UpdateParametersView_Title;
        var panel = new StackPanel();
        panel.Children.Add(new TextBlock { Text = viewModel.ParameterSourceDescription });
        var parameters = new ListBox { DisplayMemberPath = nameof(ParameterSelectorViewModel.Name) };
        // Both lists bind by path to the data context, so they show whatever the view model's
        // ItemsView and VariantsView hold.
        parameters.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(UpdateVariantsParametersViewModel.ItemsView)));
        panel.Children.Add(parameters);
        var variants = new ListBox { DisplayMemberPath = nameof(VariantSelectorItemViewModel.Name) };
        variants.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(UpdateVariantsParametersViewModel.VariantsView)));
        panel.Children.Add(variants);
        panel.Children.Add(new Button { Content = Properties.Resources.EditView_Ok, Command = viewModel.ApplyChangesCommand });
        Content = panel;
        // Setting DialogResult to true closes a window opened with ShowDialog and makes that call
        // return true; WPF throws if the window was not shown modally.
        viewModel.ChangesApplied += (_, _) => DialogResult = true;
    }
}
