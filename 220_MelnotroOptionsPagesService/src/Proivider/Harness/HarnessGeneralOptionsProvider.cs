/*
 * Provides the harness general options page on the "SCH" server. GetPage casts its argument to
 * page actions and asks the injected service for the view. The service receives this provider as
 * well. The view is then wrapped in an OptionsPage. Flags, behaviors and state hooks are virtual
 * defaults that subclasses may override.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.OptionsPages.Service.Views.Common;
using DXP;
using RT_ClientServerInterface;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Proivider.Harness;

public class HarnessGeneralOptionsProvider : IOptionsPageProvider
{
    private readonly IHarnessGeneralOptionsPageService optionsPageService;

    public string ServerName => "SCH";

    public string PageName => "HarnessGeneral";

    public string HelpTopicName => "HarnessPrefsForm_General";

    public virtual bool IsToolsPanelVisible => true;

    public virtual bool IsViewOnly => false;

    public virtual MeasurementSystem DefaultMeasurementSystem => MeasurementSystem.Metric;

    public HarnessGeneralOptionsProvider(IHarnessGeneralOptionsPageService optionsPageService)
    {
        this.optionsPageService = optionsPageService;
    }

    public IOptionsPage GetPage(object param)
    {
        LoadLibraries();
        // Any argument that is not an IOptionPageActions throws InvalidCastException here.
        var actions = (IOptionPageActions)param;
        // Passing this lets the service read the provider's flags, behaviors and state hooks while
        // building the view.
        var control = (UserControl)optionsPageService.GetOptionsView(actions, this);

        return new OptionsPage(new PreferenceFormInteractiveProperty(control, actions));
    }

    public virtual void SetInitialState(IViewModel viewModel)
    {
    }

    public virtual void ApplyChanges(IViewModel viewModel)
    {
    }

    /// <summary>
    /// No behaviors by default, so every property stays visible unless a subclass adds some.
    /// </summary>
    public virtual IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel)
    {
        return System.Array.Empty<IBehavior>();
    }

    protected void LoadLibraries() { }

}
