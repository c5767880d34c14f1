/*
 * Maps primitive names to lists of getter and setter pairs, each tied to one view model property.
 * The constructor indexes the descriptions a subclass yields by primitive name. SetInitialState
 * copies getter results into the view model. ApplyChanges passes the view model's values to the
 * setters. Both act only on the descriptions whose primitive matches the view model's Title.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using DXP;
using System;
using System.Collections.Generic;

namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public abstract class PrimitiveDefaultsStateAdapter<TServer> : IPrimitiveDefaultsStateAdapter where TServer : class
{
    private readonly string serverName;
    private TServer serverModule;
    /// <summary>
    /// Lists keep the order in which descriptions were yielded. A primitive may own any number of
    /// entries.
    /// </summary>
    private Dictionary<string, IList<PrimitiveDefaultsStateDescription>> stateDescriptions = [];

    public PrimitiveDefaultsStateAdapter(string serverName)
    {
        this.serverName = serverName;

        // A virtual call from the constructor, so overrides run before any subclass constructor
        // body. Descriptions must not depend on state those bodies set.
        foreach (var item in GetStateDescriptions())
        {
            if (!stateDescriptions.ContainsKey(item.PrimitiveName))
                stateDescriptions[item.PrimitiveName] = [];
            stateDescriptions[item.PrimitiveName].Add(item);
        }
    }

    /// <summary>
    /// Resolved by name on first use. The ??= assignment stores whatever the lookup returns, so the
    /// lookup repeats while it is null.
    /// </summary>
    protected TServer ServerModule => serverModule ??= GlobalVars.Client.GetServerModuleByName(serverName) as TServer;

    protected virtual IEnumerable<PrimitiveDefaultsStateDescription> GetStateDescriptions()
    {
        yield break;
    }

    public virtual void SetInitialState(IViewModel viewModel)
    {
        // Example: for Title "Designator", the view model property "OverrideLibraryPrimitive"
        // receives the value the matching getter returns.
        ForEachState(viewModel, (vm, state) => 
        {
            vm.SetPropertyValue(state.PropertyName, state.GetInitialStateFunc());
        });
    }

    public virtual void ApplyChanges(IViewModel viewModel)
    {
        ForEachState(viewModel, (vm, state) =>
        {
            state.ApplyChangesFunc(vm.GetPropertyValue(state.PropertyName));
        });
    }

    private void ForEachState(IViewModel viewModel, Action<IViewModel, PrimitiveDefaultsStateDescription> action)
    {
        // The view model's Title selects the primitive. A title with no descriptions makes both
        // hooks do nothing.
        var key = viewModel.Title;

        if (stateDescriptions.ContainsKey(key))
        {
            foreach (var item in stateDescriptions[key])
                action(viewModel, item);
        }
    }

    /// <summary>
    /// One binding between a primitive page, a property name and the functions that read and write
    /// the stored value.
    /// </summary>
    public class PrimitiveDefaultsStateDescription(string primitiveName, string propertyName, Func<object> getState, Action<object> setState)
    {
        public string PrimitiveName { get; set; } = primitiveName;
        public string PropertyName { get; set; } = propertyName;

        public Func<object> GetInitialStateFunc { get; set; } = getState;

        public Action<object> ApplyChangesFunc { get; set; } = setState;
    }
}
