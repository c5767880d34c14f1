using System.Windows.Forms.Integration;
using DXP;
using Melnotro.Edp.ComponentSearch.View;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views.Settings;

namespace Melnotro.Edp.ComponentSearch.Plugin.Settings;

/// <summary>
/// The preferences page of the server's component types: the component types settings view
/// (064) over the container's model, read again from the server whenever the page is shown.
/// </summary>
public class ComponentTypesSettingsForm : OptionsForm
{
    private readonly ComponentTypesSettingsViewModel viewModel;

    public ComponentTypesSettingsForm(ViewContainer viewContainer)
    {
        viewModel = viewContainer.Resolve<ComponentTypesSettingsViewModel>();
        Controls.Add(new ElementHost { Child = new ComponentTypesSettings { DataContext = viewModel }, Dock = System.Windows.Forms.DockStyle.Fill });
    }

    public override void GetStateControls() => _ = viewModel.ReloadTreeDataAsync();

    protected override RT_ClientServerInterface.IOptionsFormDataManager CreateDataManager() => new ComponentTypesSettingsFormDataManager();
}
