/*
 * Builds the harness general options view: a new HarnessGeneralViewModel is initialized with the
 * page actions and provider, then bound to a new control that is disabled whenever the provider
 * reports view-only.
 */
using Melnotro.Designer.InteractiveProperties.Views.Views;
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.OptionsPages.Service.Proivider.Harness;
using Melnotro.OptionsPages.Service.ViewModels.Harness;
using RT_ClientServerInterface;
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Services;

public class HarnessGeneralPageService : IHarnessGeneralOptionsPageService
{
    public UserControl GetOptionsView(IOptionPageActions optionPageActions, IOptionsPageProvider provider)
    {
        var viewModel = new HarnessGeneralViewModel();
        viewModel.Init(optionPageActions, provider);

        var view = new HarnessGeneralOptionsControl { DataContext = viewModel, IsEnabled = !provider.IsViewOnly };
        return view;
    }
}
