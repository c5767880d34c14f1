/*
 * Builds composite edits of module entries on a block object as queued commands: merging several
 * entries into one, splitting pins or parts off into a new entry, styling entries, renaming
 * designators, and creating placeable components and module entries. Each method appends its steps
 * to the shared `commands` list, or goes through `AddCommand`, `AddPropertyChangeCommand` and
 * `LogicalCommandBuilder`, which sink into that list. Adding the graphical item, the logical
 * object and the linked property for one entry follows a fixed order. Merge and split both
 * recompute `CalculatedDesignator` through `GetSplittedEntryName`, and each ends by invalidating
 * the entry visuals of the owner.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Infrastructure.Commands.Types;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;

/// <summary>
/// This class defines commands which are combination of several commands and execute them as one command.
/// </summary>
public partial class CommandBuilder
{
    /// <summary>
    /// Moves every pin of `fromEntries` into `toEntry`, deletes the graphical entries of the merged
    /// entries along with any connection attached to them, then renames `toEntry`.
    /// </summary>
    public void MergeEntries(ItemsHostDrawingDocumentItem moduleEntryOwner, BaseEntry toEntry, BaseEntry[] fromEntries)
    {
        var logicalCommandBuilder = new LogicalCommandBuilder(propertyCommandService, commands.Add);
        // The pins are gathered before any entry is removed, so they can still be handed to
        // `toEntry` afterwards.
        var pins = fromEntries.SelectMany(entry => entry.Pins).ToArray();
        
        // The matching children are copied with ToArray, so the loop is not affected if a removal
        // changes `Children`.
        foreach (var entry in moduleEntryOwner.Children.OfType<ModuleEntryDocumentItem>().Where(entry => fromEntries.Contains(entry.LogicalObject)).ToArray())
        {
            ExecuteContext();
            var connectionPoint = entry.GetConnectionPointConnected();

            // An entry with no connection has nothing to delete, so only the entry itself is
            // removed.
            if (connectionPoint is not null)
            {
                DeleteConnectionPart(connectionPoint, logicalCommandBuilder);
            }
            
            RemoveModuleEntry(entry, false, logicalCommandBuilder);
        }
        
        logicalCommandBuilder.AddPinsToEntry(pins, toEntry);
        
        // The designator is worked out from the moved pins together with the pins `toEntry`
        // reports.
        var allPins = pins.Concat(toEntry.GetPins()).ToArray();
        var components = allPins.Select(pin => pin.Component).Distinct().ToArray();

        // Pins from two or more distinct components are named only by the component designators. A
        // single component also shows which of its pins are present, through
        // `GetSplittedEntryName`.
        if (components.Length >  1)
        {
            AddPropertyChangeCommand(toEntry, entry => entry.CalculatedDesignator, components.GetComponentsDesignators());
        }
        else
        {
            var splittedEntryName = GetSplittedEntryName(allPins, components);
            AddPropertyChangeCommand(toEntry, entry => entry.CalculatedDesignator, splittedEntryName);
        }
        
        AddCommand(new InvalidateVisualCommand(this, moduleEntryOwner, DrawingDocumentItemType.ModuleEntry));
    }

    /// <summary>
    /// Creates a new entry in `blockObject` and moves the selected pins into it. For a complex
    /// entry, `ids` are part ids and every pin of each chosen part moves. Otherwise `ids` are pin
    /// ids.
    /// </summary>
    public void SplitEntry<T>(BlockObjectDocumentItem<T> blockObject, ModuleEntry entry, int[] ids, bool isComplexEntry) where T : BlockObject
    {
        var pinsToMove = isComplexEntry
            ? entry.GetParts().Where(p => ids.Contains(p.Id)).SelectMany(p => p.Pins).ToArray()
            : entry.GetPins().Where(p => ids.Contains(p.Id)).ToArray();

        // `newEntry` comes out of this call and is used by every later step, so this call must
        // come first.
        var newEntryCommand = EntryContainerEditor.GetCreateEntryInBlockObjectCommand(blockObject.LogicalObject, out var newEntry, entry);

        var newEntryDocumentItem = (ModuleEntryDocumentItem)defaultsService.CreateUserPrimitive(DrawingDocumentItemType.ModuleEntry, blockObject.Document);
        newEntryDocumentItem.LogicalObject = newEntry;

        // The graphical item is added to the page before it is attached to the block, and its
        // logical entry and linked property follow.
        commands.Add(new AddOrRemoveDocumentItemCommand(page, newEntryDocumentItem, AddOrRemoveOperation.Add));
        commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, blockObject, newEntryDocumentItem, Placement.AutoPosition));
        commands.Add(newEntryCommand);
        commands.Add(propertyCreator.GetCreateLinkedPropertyCommand(page, newEntryDocumentItem));
        commands.Add(EntryEditor.GetMovePinsToAnotherEntryCommand(pinsToMove, newEntry, propertyCommandService));

        // A complex entry is split along part boundaries, so each side is named only by its parts'
        // designators. A simple entry keeps all parts and names each side by its own pin subset.
        if (isComplexEntry)
        {
            var components = entry.GetParts().ToList();
            var partsToMove = components.Where(part => ids.Contains(part.Id)).ToArray();
            var partsLeft = components.Where(part => !partsToMove.Contains(part)).ToArray();

            AddPropertyChangeCommand(newEntry, e => e.CalculatedDesignator, partsToMove.GetComponentsDesignators());
            AddPropertyChangeCommand(entry, e => e.CalculatedDesignator, partsLeft.GetComponentsDesignators());
        }
        else
        {
            var parts = entry.GetParts().ToArray();
            AddPropertyChangeCommand(newEntry, e => e.CalculatedDesignator, GetSplittedEntryName(pinsToMove, parts));
            AddPropertyChangeCommand(entry, e => e.CalculatedDesignator, GetSplittedEntryName(entry.GetPins().Where(p => !pinsToMove.Contains(p)).ToArray(), parts));
        }

        AddCommand(new InvalidateVisualCommand(this, blockObject, DrawingDocumentItemType.ModuleEntry));
    }

    /// <summary>
    /// Queues style changes from the document defaults and returns the builder so calls can be
    /// chained. A virtual entry always gets `IsSystem` set to false, whereas a normal entry takes
    /// `IsSystem` from the defaults.
    /// </summary>
    public CommandBuilder ApplyEntryStyle(ModuleEntryDocumentItem moduleEntry, bool isVirtualModuleEntry = false)
    {
        DocumentDefault defaults = defaultsService.Defaults;

        if (isVirtualModuleEntry)
        {
            AddPropertyChangeCommand(moduleEntry, e => e.FillStyle, new FillStyle { Color = defaults.VirtualModuleEntry.FillStyle });
            AddPropertyChangeCommand(moduleEntry, e => e.IsSystem, false);
            AddPropertyChangeCommand(moduleEntry, e => e.EntryType, defaults.VirtualModuleEntry.EntryType);
            AddPropertyChangeCommand(moduleEntry, e => e.LineStyle, defaults.VirtualModuleEntry.LineStyle);
        }
        else
        {
            AddPropertyChangeCommand(moduleEntry, e => e.FillStyle, new FillStyle { Color = defaults.ModuleEntry.FillStyle });
            AddPropertyChangeCommand(moduleEntry, e => e.IsSystem, defaults.ModuleEntry.IsSystem);
            AddPropertyChangeCommand(moduleEntry, e => e.EntryType, defaults.ModuleEntry.EntryType);
            AddPropertyChangeCommand(moduleEntry, e => e.LineStyle, defaults.ModuleEntry.LineStyle);
        }

        return this;
    }

    /// <summary>
    /// Builds an entry name from component designators, adding pin numbers when the pins do not
    /// cover the parts completely.
    /// </summary>
    static string GetSplittedEntryName(Pin[] pins, IEnumerable<Component> parts)
    {
        // For example, with parts of PinCount 4 and 2, passing 6 pins returns only the
        // designators.
        if (pins.Length == parts.Sum(component => component.PinCount))
        {
            return parts.GetComponentsDesignators();
        }

        var numbers = new List<int>();
        var names = new List<string>();

        foreach (var pin in pins)
        {
            // Pin numbers that parse as integers are grouped and sorted into a range string. Any
            // other pin numbers are listed as written.
            if (int.TryParse(pin.Number, out var number))
            {
                numbers.Add(number);
            }
            else
            {
                names.Add(pin.Number);
            }
        }

        var result = parts.GetComponentsDesignators();
        
        if (numbers.Count > 0)
        {
            // For example, numbers 3, 1, 2 are sorted to 1, 2, 3 before GetStringRange formats
            // them inside brackets.
            var numbersString = numbers.OrderBy(i => i).GetStringRange();
            result += " [" + numbersString + "]";
        }

        if (names.Count > 0)
        {
            var namesString = string.Join(", ", names);
            // Text names follow the bracketed range after a space, so pins "2", "1" and "A" give
            // the designators, then the range of 1 and 2 in brackets, then "A".
            result += " " + namesString;
        }

        return result;
    }

    /// <summary>
    /// Sets the designator through any property selected by `expression` on `source`. It then
    /// redraws the entry's linked property and every connection point connected to the entry, since
    /// these may show the name.
    /// </summary>
    public void ChangeModuleEntryDesignator<TSource>(ModuleEntryDocumentItem entry, TSource source, Expression<Func<TSource, string>> expression, string value)
    {
        AddPropertyChangeCommand(source, expression, value);
        AddInvalidateVisualCommand(entry, DrawingDocumentItemType.LinkedProperty);
        
        entry.GetConnectionPointsConnected().Foreach(AddInvalidateVisualCommand);
    }

    /// <summary>
    /// Scales an integer coordinate down by 100000, so 250000 becomes 2.5.
    /// </summary>
    static double ConvertCoordinates(int value)
    { 
        return value / 100000.0;
    }
    
    /// <summary>
    /// Creates new <see cref="PlaceableComponent"/> and adds <see cref="PlaceableComponentDocumentItem"/> for the passed parameters
    /// </summary>
    internal void CreatePlaceableComponent(PlaceableComponentDocumentItem placeableComponentDocumentItem)
    {
        // The logical object gets a fresh document id and is attached to the graphical item before
        // the add commands are queued.
        var placeableComponent = new PlaceableComponent(document.LogicalDocument.GenObjectId());
        placeableComponentDocumentItem.LogicalObject = placeableComponent;
         
        commands.Add(new AddOrRemoveDocumentItemCommand(page, placeableComponentDocumentItem, AddOrRemoveOperation.Add));
        // The component is registered in the logical document's "Modules" collection.
        commands.Add(new AddOrRemoveLogicalObjectCommand<PlaceableComponent>(document.LogicalDocument, placeableComponent, AddOrRemoveOperation.Add, "Modules"));
        // Unlike the steps above, the properties are created by a direct call rather than by
        // appending a command.
        propertyCreator.Create(page, placeableComponentDocumentItem);
    }

    #region Virtual and Module Entries
    
    internal void CreateModuleEntry<T>(BlockObjectDocumentItem<T> module, string description, Component component,
        IEnumerable<Pin> entryPins, int x, int y, TRotationBy90 orientation, Rect bounds) 
        where T : BlockObject
    {
        // Creates the entry, then places it at `x`, `y` with the given orientation inside
        // `bounds`.
        CreateModuleEntry(module, description, component, entryPins, out var graphicalEntry);
        UpdatePinLocation(graphicalEntry, x, y, orientation, bounds);
    }
    
    internal void CreateModuleEntry<T>(BlockObjectDocumentItem<T> module, string description, Component component, Component linkedComponent,
        IEnumerable<Pin> entryPins) where T : BlockObject
    {
        CreateModuleEntry(module, description, component, entryPins, out var graphicalEntry);
        
        // `LinkedComponent` is set directly on the logical entry, not through a queued command.
        graphicalEntry.LogicalObject.LinkedComponent = linkedComponent;
    }

    internal void CreateModuleEntry<T>(BlockObjectDocumentItem<T> module, string description, Component component,
        IEnumerable<Pin> entryPins, out ModuleEntryDocumentItem graphicalEntry) where T : BlockObject
    {
        // Whether the owner is a `VirtualModule` decides which defaults and linked-property type
        // the entry gets.
        var isVirtual = module.LogicalObject is VirtualModule;
        var entry = new ModuleEntry(document.LogicalDocument.GenObjectId());
        graphicalEntry = (ModuleEntryDocumentItem)defaultsService.CreateUserPrimitive(DrawingDocumentItemType.ModuleEntry, document);
        // User defaults for the matching entry type are applied first. `ApplyEntryStyle` below
        // then queues explicit changes to fill, system flag, entry type and line style.
        defaultsService.SetUserDefaultsToPrimitive(graphicalEntry, isVirtual ? DrawingDocumentItemType.VirtualModuleEntry : DrawingDocumentItemType.ModuleEntry);
        
        graphicalEntry.LogicalObject = entry;
        graphicalEntry.Designator = description;
        
        commands.Add(new AddOrRemoveDocumentItemCommand(page, graphicalEntry, AddOrRemoveOperation.Add));
        commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, module, graphicalEntry, Placement.AutoPosition));
        commands.Add(new AddOrRemoveLogicalObjectCommand<ModuleEntry>(module.LogicalObject, entry, AddOrRemoveOperation.Add, "Entries"));
        commands.Add(propertyCreator.GetCreateLinkedPropertyCommand(page, graphicalEntry, isVirtual ? DrawingDocumentItemType.VirtualModuleEntry : DrawingDocumentItemType.ModuleEntry));

        ApplyEntryStyle(graphicalEntry, isVirtual);
        
        // `component` is added to the module's "Components" collection alongside the entry.
        commands.Add(new AddOrRemoveLogicalObjectCommand<Component>(module.LogicalObject, component, AddOrRemoveOperation.Add, "Components"));

        // Each pin is added to the entry by its own command.
        foreach (var pin in entryPins)
        {
            commands.Add(new AddOrRemovePinToOrFromEntryCommand(entry, pin, AddOrRemoveOperation.Add));
        }
        
        commands.Add(new InvalidateVisualCommand(this, module, DrawingDocumentItemType.ModuleEntry));
    }
        
    #endregion
}
