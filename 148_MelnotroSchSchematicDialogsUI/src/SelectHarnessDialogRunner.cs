/*
 * Lets the user pick one harness name from the given array in a modal window and returns the view
 * model's SelectedHarness.
 */
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectHarness;
using Melnotro.Sch.SchematicDialogs.UI.Views.SelectHarness;
using Autofac;

namespace Melnotro.Sch.SchematicDialogs.UI;

public class SelectHarnessDialogRunner
{
    private readonly SelectHarnessViewModel dialogViewModel;

    public SelectHarnessDialogRunner(
        IContainer container)
    {
        dialogViewModel = container.Resolve<SelectHarnessViewModel>();
    }

    public bool Run(
        string[] harnessArray,
        out string selectedHarness)
    {
        dialogViewModel.Init(harnessArray);

        var dialog = new SelectHarnessDialog
        {
            SnapsToDevicePixels = true,
            DataContext = dialogViewModel
        };

        // The result of ShowDialog is not checked, so SelectedHarness is read however the window
        // was closed and Run returns true in every case.
        dialog.ShowDialog();
        selectedHarness = dialogViewModel.SelectedHarness;

        return true;
    }
}
