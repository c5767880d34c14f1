/*
 * Builds commands for component-related edits: replacing a component's pins, linking a component
 * to a virtual module, and asking the user for connector parts for an inline connection. These
 * methods add commands to a list instead of changing objects directly, so the edits take effect
 * when those commands run. UpdatePinLocation is the exception: it writes the docking side and
 * offset straight onto an entry item from a rotated pin position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.Common.Contracts;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.UI.Models.InlineConnector;
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using RT_Library;
using Rt_Schematic;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders
{
public partial class CommandBuilder
{
    /// <summary>
    /// Replaces all existing pins. Each current pin gets a remove command first, taken from a
    /// snapshot array, and then a fresh pin is queued for each name.
    /// </summary>
    internal IReadOnlyList<Pin> AddPinsToComponent(IReadOnlyList<string> pinNames, Component component)
    {
        foreach (Pin pin in component.Pins.ToArray())
        {
            this.commands.Add(new AddOrRemoveLogicalObjectCommand<Pin>(component, pin, AddOrRemoveOperation.Remove, "Pins"));
        }

        var result = new List<Pin>();
        for (int i = 0; i < pinNames.Count; i++)
        {
            // Pin numbers are 1-based positions in pinNames, used as both PinId and Number; names
            // ["A", "B"] give pins "1" and "2".
            string pinNumber = $"{i + 1}";
            Pin newPin = new(this.document.LogicalDocument.GenObjectId()) { PinId = pinNumber, Number = pinNumber, Name = pinNames[i] };
            this.commands.Add(new AddOrRemoveLogicalObjectCommand<Pin>(component, newPin, AddOrRemoveOperation.Add, "Pins"));
            // Each new pin also gets an ExternalNetName parameter equal to its name, queued after
            // the pin's own add command.
            Parameter newParameter = new Parameter(this.document.LogicalDocument.GenObjectId(), "ExternalNetName", pinNames[i]);
            this.commands.Add(new AddOrRemoveLogicalObjectCommand<Parameter>(newPin, newParameter, AddOrRemoveOperation.Add, "Parameters"));
            result.Add(newPin);
        }

        return result;
    }

    /// <summary>
    /// Queues three steps in order: add the component to the module's logical object, add a new
    /// linked-component item to the page, then make that item a child of the module item with
    /// default placement.
    /// </summary>
    internal void AddLinkedComponent(VirtualModuleDocumentItem module, Component component)
    {
        this.commands.Add(new AddOrRemoveLogicalObjectCommand<Component>(module.LogicalObject, component, AddOrRemoveOperation.Add, "Components"));

        var newLinkedComponentItem = new LinkedComponentDocumentItem(this.document.GenItemId())
        {
            Document = this.document,
            LogicalObject = component,
        };

        this.commands.Add(new AddOrRemoveDocumentItemCommand(this.page, newLinkedComponentItem, AddOrRemoveOperation.Add));
        this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, module, newLinkedComponentItem, Placement.Default));
    }

    private static readonly AlphaNumericComparator alphaNumericComparator = new(StringComparison.CurrentCulture, false);

    private void UpdatePinLocation(ModuleEntryDocumentItem entry, int x, int y, TRotationBy90 orientation, Rect bounds)
    {
        // Picks the module side from the orientation and stores the offset relative to the bounds
        // corner for that side, centring the entry along the side. For example, eRotate180 with
        // converted position (10, 40), bounds Left 0 and Top 20, and entry size 6×8 gives
        // Dock.Left and offset (4, 16). An orientation not listed leaves the entry unchanged.
        double xPos = ConvertCoordinates(x);
        double yPos = ConvertCoordinates(y);
        switch (orientation)
        {
            case TRotationBy90.eRotate0:
                entry.DockedToModuleSide = Dock.Right;
                entry.Offset = new Vector(xPos - bounds.Right, -bounds.Bottom + yPos - entry.Size.Height / 2);
                break;
            case TRotationBy90.eRotate90:
                entry.DockedToModuleSide = Dock.Bottom;
                entry.Offset = new Vector(xPos - bounds.Right - entry.Size.Width / 2, -bounds.Bottom + yPos);
                break;
            case TRotationBy90.eRotate180:
                entry.DockedToModuleSide = Dock.Left;
                entry.Offset = new Vector(xPos - bounds.Left - entry.Size.Width, yPos - bounds.Top - entry.Size.Height / 2);
                break;
            case TRotationBy90.eRotate270:
                entry.DockedToModuleSide = Dock.Top;
                entry.Offset = new Vector(xPos - bounds.Left - entry.Size.Width / 2, yPos - bounds.Top - entry.Size.Height);
                break;
        }
    }

    private void AddConnectorPartLogicalObjects(DynamicCommand addPartToEntriesCommand, ConnectionPointDocumentItem maleConnectionPoint, ConnectionPointDocumentItem femaleConnectionPoint)
    {
        // A dynamic command that already holds commands is left as it is, so the dialog appears
        // only while the command is empty.
        if (addPartToEntriesCommand.CommandsCount > 0)
        {
            return;
        }

        InlineConnectorPartSelectorResult? inlineConnectorPartSelectorResult = dialogDirector.ShowDialog<InlineConnectorPartSelectorResult?>(Services.DialogDirector.DialogType.Dialog,
            Tuple.Create(maleConnectionPoint, femaleConnectionPoint));

        // A null or invalid dialog result aborts the whole command build by throwing
        // CommandAbortedException.
        if (inlineConnectorPartSelectorResult is not { IsValid: true })
        {
            throw new CommandAbortedException();
        }

        ComponentBrowserResult malePart = inlineConnectorPartSelectorResult.MalePart;
        ComponentBrowserResult femalePart = inlineConnectorPartSelectorResult.FemalePart;

        // The male part goes onto the male connection point's logical object and the female part
        // onto the female one, each as its own command inside the dynamic command.
        ICommand command = LogicalConnectionEditorEx.GetAddPartToEntryCommand(maleConnectionPoint.LogicalObject, this.propertyCommandService,
            (TLibIdentifierKind)malePart.LibraryIdentifierKind, malePart.IsManaged, malePart.LibraryIdentifier, malePart.ItemGuid, malePart.DesignItemId);
        addPartToEntriesCommand.AddCommand(command);

        command = LogicalConnectionEditorEx.GetAddPartToEntryCommand(femaleConnectionPoint.LogicalObject, this.propertyCommandService,
            (TLibIdentifierKind)femalePart.LibraryIdentifierKind, femalePart.IsManaged, femalePart.LibraryIdentifier, femalePart.ItemGuid, femalePart.DesignItemId);
        addPartToEntriesCommand.AddCommand(command);
    }
}
}
