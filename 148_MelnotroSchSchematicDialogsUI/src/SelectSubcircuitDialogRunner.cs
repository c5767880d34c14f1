using Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectSubcircuit;
using Melnotro.Sch.SchematicDialogs.UI.Views.DesignAssistant;
using Autofac;
using SCHInterfaces;

namespace Melnotro.Sch.SchematicDialogs.UI;

public class SelectSubcircuitDialogRunner
{
    private readonly IContainer container;
    private readonly SelectSubcircuitViewModel dialogViewModel;

    public SelectSubcircuitDialogRunner(
        IContainer container)
    {
        this.container = container;
        dialogViewModel = container.Resolve<SelectSubcircuitViewModel>();
    }

    public bool Run(
        ISchComponent component,
        ISubcircuitManager subcircuitMngr,
        ISheet sheet,
        ISCH_GraphicalViewInterface graphicalInterface)
    {
        // Init runs before the loading request so the view model is ready if the completion
        // callback fires early.
        dialogViewModel.Init(component, subcircuitMngr, sheet, graphicalInterface);

        // Request Design Assistant to load parts that use targeted component (assuming they are ProjectSubcircuits)
        subcircuitMngr.UpdateProjectSubcircuits(
            component,
            () =>
            {
                dialogViewModel.OnLoadingFinished();
                return true;
            });

        var dialog = new DesignAssistantDialog
        {
            SnapsToDevicePixels = true,
            DataContext = dialogViewModel
        };
        //Add handler to be notified when the dialog asks to be closed
        dialogViewModel.OnRequestClose += (_, _)
            => dialog.Close();

        // Display the modal dialog (This is a blocking call and will return when the user closes the window)
        // https://docs.microsoft.com/en-us/dotnet/api/system.windows.window.showdialog
        dialog.ShowDialog();

        // Returns true whatever the user chose.
        return true;
    }
}
