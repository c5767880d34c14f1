/*
 * Chooses which tree item view model to build for a primitive defaults item. The new-workflow
 * model is used only when the cached feature flag is on and the data storage defines the primitive
 * for the given document kind. Otherwise the classic model is built, using the parent and the view
 * services.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views.NewWorkflow.Data;

namespace Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults;

public class PrimitiveDefaultsTreeItemViewModelFactory : IPrimitiveDefaultsTreeItemViewModelFactory
{
    private readonly IContentManagementService contentManagementService;
    private readonly IViewManagementService viewManagementService;
    private readonly IViewModelService viewModelService;
    private readonly DataStorage dataStorage;

    public PrimitiveDefaultsTreeItemViewModelFactory(
        IContentManagementService contentManagementService,
        IViewManagementService viewManagementService,
        IViewModelService viewModelService,
        DataStorage dataStorage)
    {
        this.contentManagementService = contentManagementService;
        this.viewManagementService = viewManagementService;
        this.viewModelService = viewModelService;
        this.dataStorage = dataStorage;
    }

    public IPrimitiveDefaultsTreeItemViewModel Create(RT_ClientServerInterface.IPrimitiveDefaultsItem item,
        MeasurementSystem unitSystem, string documentKind, PrimitivesDefaultsViewModel parent)
    {
        var primitive = item.GetPrimitive();

        // The && stops at the first false, so the data storage is not consulted when the flag is
        // off. The new-workflow model receives neither the parent nor the view services.
        if (NewWorkflowHelper.IsIPPPerformanceImprovementsAvailable() &&
            dataStorage.IsDefinedForNewWorkflow(primitive, documentKind))
            return new PrimitiveDefaultsTreeItemNewWorkflowViewModel(item, unitSystem, contentManagementService,
                documentKind);

        return new PrimitiveDefaultsTreeItemViewModel(item, unitSystem, parent, contentManagementService,
            viewManagementService, viewModelService);
    }
}
