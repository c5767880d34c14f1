/*
 * Base for primitive defaults options pages. Subclasses supply server, page and help topic names,
 * an optional state adapter, and a LoadLibraries step. GetPage runs that step, casts the argument
 * to page actions, gets the view from the injected service and wraps it. State loading and saving
 * go to the adapter when one is set.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.OptionsPages.Service.Views.Common;
using DXP;
using RT_ClientServerInterface;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public abstract class PrimitiveDefaultsProvider : IOptionsPageProvider
{
    private readonly IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService;

    /// <summary>
    /// GetPage runs this before building the view.
    /// </summary>
    protected abstract void LoadLibraries();

    /// <summary>
    /// The state adapter and help topic may be omitted. A missing adapter turns the state hooks
    /// into no-ops.
    /// </summary>
    protected PrimitiveDefaultsProvider(string serverName, string pageName, IPrimitiveDefaultsOptionsPageService primitiveDefaultsOptionsPageService, IPrimitiveDefaultsStateAdapter stateAdapter = null, string helpTopicName = null)
    {
        this.primitiveDefaultsOptionsPageService = primitiveDefaultsOptionsPageService;
        ServerName = serverName;
        PageName = pageName;
        HelpTopicName = helpTopicName;
        StateAdapter = stateAdapter;
    }

    public IOptionsPage GetPage(object param)
    {
        LoadLibraries();
        // Throws InvalidCastException if param is not an IOptionPageActions.
        var actions = (IOptionPageActions)param;
        // The provider passes itself so the service can reach its behaviors, flags and state
        // hooks.
        var control = (UserControl)primitiveDefaultsOptionsPageService.GetOptionsView(actions, this);

        return new OptionsPage(new PreferenceFormInteractiveProperty(control, actions));
    }

    public string ServerName
    {
        get;
    }

    public string PageName
    {
        get;
    }

    public string HelpTopicName
    {
        get;
    }

    protected IPrimitiveDefaultsStateAdapter StateAdapter
    {
        get;
    }

    /// <summary>
    /// Yields nothing unless a subclass overrides it.
    /// </summary>
    public virtual IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel)
    { yield break; }

    public virtual bool IsToolsPanelVisible => true;

    public virtual bool IsViewOnly => false;

    public virtual MeasurementSystem DefaultMeasurementSystem => MeasurementSystem.Metric;

    /// <summary>
    /// The null-conditional call makes this a no-op when no adapter was given.
    /// </summary>
    public virtual void SetInitialState(IViewModel viewModel)
    {
        StateAdapter?.SetInitialState(viewModel);
    }

    public virtual void ApplyChanges(IViewModel viewModel)
    {
        // Same rule as SetInitialState: without an adapter, changes are not written anywhere.
        StateAdapter?.ApplyChanges(viewModel);
    }
}
