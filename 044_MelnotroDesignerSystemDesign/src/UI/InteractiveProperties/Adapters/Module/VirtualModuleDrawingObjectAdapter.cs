/*
 * Exposes a virtual module to the property panel and manages its linked components. It lists them
 * as adapters, adds one chosen in the library browser, removes one, and rebuilds a set from the
 * managed library. Each change is collected in a CommandBuilder for the module's page and executed
 * as one multi-command. Adding and updating run inside a transaction that is rolled back and
 * rethrown on any exception. A component with a comma in any pin name is split into one component
 * per pin before pins and module entries are created.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sch;
using Melnotro.Designer.SystemDesign.External.LibraryInterface;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters;
using RT_Library;
using Rt_SystemDesign;
using static Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers.Contract;
using Pin = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components.Pin;
using VirtualModule = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.VirtualModule;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module;

public class VirtualModuleDrawingObjectAdapter :
    ModuleBaseDrawingObjectAdapter<VirtualModuleDocumentItem, VirtualModule>,
    IVirtualModuleDrawingObject
{
    public VirtualModuleDrawingObjectAdapter(VirtualModuleDocumentItem module, DrawingDocumentAdapter document) : base(module, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.VirtualModule;
    }

    /// <summary>
    /// Builds new adapters on every call, satisfying their imports. Only direct children of the
    /// linked-component type are included.
    /// </summary>
    public ILinkedComponentDrawingObject[] GetLinkedComponents()
    {
        var linkedComponentsItems = Model.Children.OfType<LinkedComponentDocumentItem>().ToArray();
        var result = new List<ILinkedComponentDrawingObject>(linkedComponentsItems.Length);
        foreach (var linkedComponent in linkedComponentsItems)
        {
            var adapter = new LinkedComponentDrawingObjectAdapter(linkedComponent, DrawingDocumentAdapter);
            ComponentCompositionService.SatisfyImportsOnce(adapter);
            result.Add(adapter);
        }

        return result.ToArray();
    }

    /// <summary>
    /// Returns without change if there is no document, the browser is cancelled, or the model has
    /// no command context.
    /// </summary>
    public void AddLinkedComponent()
    {
        if (Document == null)
        {
            return;
        }

        var component = SelectComponent();
        if (component == null)
        {
            return;
        }

        var commandContext = Model.Document?.CommandContext;
        if (commandContext == null)
        {
            return;
        }

        var builder = new CommandBuilder(Model.Page);
        ComponentCompositionService.SatisfyImportsOnce(builder);
        // Building and executing both happen inside the transaction, so an error in either rolls
        // back the whole addition.
        commandContext.BeginTransaction();
        try
        {
            AddLinkedComponent(component, builder);
            commandContext.Execute(builder.ToMultiCommand());
            commandContext.CommitTransaction();
        }
        catch
        {
            commandContext.RollbackTransaction();
            throw;
        }
    }

    /// <summary>
    /// Returns null when the browse dialog is cancelled. Otherwise it builds a Component from the
    /// chosen library item, with ids from the logical document's generator.
    /// </summary>
    private Component? SelectComponent()
    {
        TLibIdentifierKind kind;
        string libraryIdentifier;
        string revisionGuid;
        string itemGuid;

        if (!LibraryInterfaceHelper.BrowseSymbol(out var result))
        {
            return null;
        }

        // A managed selection is identified by vault GUID, item revision GUID and revision item
        // GUID.
        if (result!.IsManaged)
        {
            kind = TLibIdentifierKind.cLibIdentifierKindManaged;
            libraryIdentifier = result.ManagedComponent.VaultGUID;
            revisionGuid = result.ManagedComponent.ItemRevision.GetItemGUID();
            itemGuid = result.ManagedComponent.ItemRevision.GetGUID();
        }
        else
        {
            // A library selection is identified by library identifier and design item id, with an
            // empty revision GUID.
            kind = TLibIdentifierKind.eLibIdentifierKind_Any;
            libraryIdentifier = result.LibraryComponent.LibraryIdentifier;
            revisionGuid = string.Empty;
            itemGuid = result.LibraryComponent.DesignItemID;
        }

        // Clears the pin cache before creating a component from the library.
        ComponentCreator.ClearPinsCache();
        var component = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.LibraryInterface.ComponentCreator.CreateComponent(id => new Component(id), kind,
            libraryIdentifier, itemGuid, revisionGuid, result.IsManaged, Document!.LogicalDocument.GenObjectId);
        return component;
    }

    /// <summary>
    /// Produces one entry per pin when any pin name contains a comma; otherwise it produces a
    /// single entry. Pins 1 "A,B" and 2 "C" give (original, designator "1", [A,B]) and (clone,
    /// designator "2", [C]). The iterator is lazy, so clones are made and designators set only as
    /// the caller enumerates.
    /// </summary>
    private IEnumerable<(Component component, IReadOnlyList<string> names)> GetComponentData(Component component)
    {
        var allPins = component.Pins.ToArray();
        if (allPins.Any(pin => pin.Name.Contains(',')))
        {
            for (var i = 0; i < allPins.Length; i++)
            {
                // The first pin reuses the given component. Every later pin gets a recursive clone
                // with fresh ids.
                var newComponent = i == 0 ? component : (Component)CloneHelper.CloneRecursive(component, Document!.LogicalDocument.GenObjectId);
                newComponent.Designator = allPins[i].Number;

                var names = allPins[i].Name.Split(',');
                yield return (newComponent, names);
            }
        }
        else
        {
            // With no comma-separated names, the component keeps all pin names and gets an empty
            // designator.
            component.Designator = string.Empty;
            yield return (component, allPins.Select(pin => pin.Name).ToArray());
        }
    }

    public void RemoveLinkedComponent(ILinkedComponentDrawingObject linkedComponent)
    {
        // Checks that an adapter was passed before it is cast.
        Requires<NullReferenceException>(linkedComponent != null);
        var commandContext = Model.Document?.CommandContext;
        // The argument must be a LinkedComponentDrawingObjectAdapter; any other implementation
        // fails the cast.
        var linkedComponentModel = (LinkedComponentDocumentItem?)((LinkedComponentDrawingObjectAdapter)linkedComponent!)?.Model;
        if (commandContext == null
            || linkedComponentModel == null)
        {
            return;
        }
        // Removal runs as a single multi-command without an explicit transaction.
        var builder = new CommandBuilder(Model.Page);
        ComponentCompositionService.SatisfyImportsOnce(builder);
        builder.RemoveLinkedComponent(linkedComponentModel);
        commandContext.Execute(builder.ToMultiCommand());
    }


    /// <summary>
    /// Registers the linked component first. Each entry from GetComponentData then gets its pins
    /// and a module entry that refers to both the entry's component and the originally selected
    /// one.
    /// </summary>
    private void AddLinkedComponent(Component component, CommandBuilder builder)
    {
        builder.AddLinkedComponent(Model, component);
        foreach (var componentData in GetComponentData(component))
        {
            var pins = builder.AddPinsToComponent(componentData.names, componentData.component);
            builder.CreateModuleEntry(Model, string.Empty, componentData.component, component, pins);
        }
    }

    /// <summary>
    /// Rebuilds each given linked component from the managed library, replacing its old item. All
    /// replacements are executed together in one transaction.
    /// </summary>
    public void UpdateLinkedComponents(IEnumerable<ILinkedComponentDrawingObject> components)
    {
        var commandContext = Model.Document?.CommandContext;
        if (commandContext == null)
        {
            return;
        }

        // Clears the pin cache once before any component is recreated.
        ComponentCreator.ClearPinsCache();
        var builder = new CommandBuilder(Model.Page);
        ComponentCompositionService.SatisfyImportsOnce(builder);
        commandContext.BeginTransaction();
        try
        {
            foreach (var linkedComponent in components.Select(c => (LinkedComponentDrawingObjectAdapter)c))
            {
                var linkedComponentItem = (LinkedComponentDocumentItem)linkedComponent.Model;

                // Always recreated as a managed component, using the GUIDs stored on the existing
                // adapter.
                var component = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.LibraryInterface.ComponentCreator.CreateComponent(
                    id => new Component(id),
                    TLibIdentifierKind.cLibIdentifierKindManaged,
                    linkedComponent.GetVaultGuid(),
                    linkedComponent.GetRevisionGuid(),
                    linkedComponent.GetItemGuid(),
                    true,
                    Document!.LogicalDocument.GenObjectId);

                // The old item is removed before the fresh component is added in the same builder.
                builder.RemoveLinkedComponent(linkedComponentItem);
                AddLinkedComponent(component, builder);
            }

            // Nothing is executed until every component has been recreated, so an error part-way
            // through leaves the model unchanged.
            commandContext.Execute(builder.ToMultiCommand());
            commandContext.CommitTransaction();
        }
        catch
        {
            commandContext.RollbackTransaction();
            throw;
        }
    }
}
