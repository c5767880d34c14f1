/*
 * Creates the primitive defaults options view. Each request builds a new
 * PrimitivesDefaultsViewModel from the three injected services and one shared tree item factory,
 * initializes it, and binds it to a DefaultPrimitivesControl that is disabled for view-only
 * providers.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views.NewWorkflow.Data;
using Melnotro.Designer.InteractiveProperties.Views.Views;
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;
using Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults;
using RT_ClientServerInterface;
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Services;

public class PrimitiveDefaultsPageService(
    IContentManagementService contentManagementService,
    IViewManagementService viewManagementService,
    IViewModelService viewModelService)
    : IPrimitiveDefaultsOptionsPageService
{
    private readonly IContentManagementService contentManagementService = contentManagementService;
    private readonly IViewManagementService viewManagementService = viewManagementService;
    private readonly IViewModelService viewModelService = viewModelService;

    /// <summary>
    /// Built once per service instance from the same services plus DataStorage.Instance, so every
    /// view model this service creates shares this factory.
    /// </summary>
    private readonly IPrimitiveDefaultsTreeItemViewModelFactory primitiveDefaultsTreeItemViewModelFactory =
        new PrimitiveDefaultsTreeItemViewModelFactory(contentManagementService, viewManagementService, viewModelService,
            DataStorage.Instance);

    public UserControl GetOptionsView(IOptionPageActions optionPageActions, IOptionsPageProvider provider)
    {
        var viewModel = new PrimitivesDefaultsViewModel(contentManagementService, viewManagementService, viewModelService, primitiveDefaultsTreeItemViewModelFactory);
        // Init runs before the control is created, so the view model is initialized by the time it
        // becomes the DataContext.
        viewModel.Init(optionPageActions, provider);

        var view = new DefaultPrimitivesControl {DataContext = viewModel, IsEnabled = !provider.IsViewOnly};
        return view;
    }
}
