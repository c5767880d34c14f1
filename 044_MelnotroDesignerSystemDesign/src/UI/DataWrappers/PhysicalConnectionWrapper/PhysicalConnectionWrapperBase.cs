using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;

/// <summary>
/// One physical connection (a pair of pins) of a logical connection, seen from one of its entries:
/// the first pin is the pin on that entry's side, the last pin the one it is mated with. A pin of
/// the entry that is mated with nothing gives a wrapper without a physical connection. Changes are
/// made as commands of the document's command context.
/// </summary>
public class PhysicalConnectionWrapperBase
{
    private readonly IComponentCompositionService compositionService;
    private readonly IDocumentContext documentContext;
    private readonly BaseEntry firstEntry;
    private readonly Pin unmatedPin;
    private readonly int firstIndex;

    internal PhysicalConnectionWrapperBase(PhysicalConnection physicalConnection, LogicalConnection logicalConnection,
        BaseEntry firstEntry, Pin unmatedPin, IComponentCompositionService compositionService, IDocumentContext documentContext)
    {
        PhysicalConnection = physicalConnection;
        LogicalConnection = logicalConnection;
        this.firstEntry = firstEntry;
        this.unmatedPin = unmatedPin;
        this.compositionService = compositionService;
        this.documentContext = documentContext;
        // The pair's second pin is the first one when it sits on the first entry's side.
        var pair = PinPair;
        firstIndex = pair?.Pin2 != null && firstEntry != null && pair.Pin2.GetEntry() == firstEntry ? 1 : 0;
    }

    public PhysicalConnection PhysicalConnection { get; }

    public LogicalConnection LogicalConnection { get; }

    private PinPair PinPair => (PhysicalConnection as PinToPinConnection)?.PinPair;

    private EntriesConnection EntriesConnection => PhysicalConnection?.GetEntriesConnection() ?? firstEntry?.EntriesConnection;

    private BaseEntry LastEntry => firstEntry == null ? EntriesConnection?.Entry2 : EntriesConnection?.GetOtherEntry(firstEntry) ?? firstEntry.MatedEntry;

    private BaseEntry FirstEntry => firstEntry ?? EntriesConnection?.Entry1;

    public Pin FirstPin
    {
        get => PinPair != null ? PinPair[firstIndex] : unmatedPin;
        set => SetPin(firstIndex, value);
    }

    public Pin LastPin
    {
        get => PinPair?[1 - firstIndex];
        set
        {
            if (PinPair == null)
            {
                // No physical connection yet: the first pin is mated with the new one.
                Execute(value == null ? null : PhysicalConnectionEditor.GetMatePinsCommand(PropertyCommandService, unmatedPin, value, false));
                return;
            }

            SetPin(1 - firstIndex, value);
        }
    }

    /// <summary>
    /// What the first pin is mated with: the wire holding it on a wire connection, else the last
    /// pin; -1 when nothing.
    /// </summary>
    public int MatedObjectId
    {
        get
        {
            if (PhysicalConnection is Wire wire)
            {
                return wire.Id;
            }

            return LastPin?.Id ?? -1;
        }
        set
        {
            var pin = FirstPin;
            if (pin == null)
            {
                return;
            }

            var wire = LogicalConnection?.GetPhysicalConnections()?.OfType<Wire>().FirstOrDefault(w => w.Id == value);
            if (wire != null)
            {
                var editor = new PhysicalConnectionEditor(PropertyCommandService);
                editor.UnplugPinIfConnected(pin, wire.GetEntriesConnection());
                editor.AddPin(pin, wire);
                Execute(editor.GetMultiCommand());
                return;
            }

            var matedPin = GetAvailablePinsAsLast().FirstOrDefault(p => p.Id == value);
            Execute(matedPin == null
                ? PhysicalConnectionEditor.GetRemoveMatedPinsCommand(PropertyCommandService, new[] { pin })
                : PhysicalConnectionEditor.GetMatePinsCommand(PropertyCommandService, pin, matedPin, false));
        }
    }

    /// <summary>The first entry's pins that no other physical connection holds.</summary>
    public IEnumerable<Pin> GetAvailablePinsAsFirst() => GetAvailablePins(FirstEntry, FirstPin);

    /// <summary>The mated entry's pins that no other physical connection holds.</summary>
    public IEnumerable<Pin> GetAvailablePinsAsLast() => GetAvailablePins(LastEntry, LastPin);

    private IEnumerable<Pin> GetAvailablePins(BaseEntry entry, Pin current)
    {
        if (entry == null)
        {
            return Enumerable.Empty<Pin>();
        }

        return entry.GetPins()
            .Where(pin => pin.Equals(current) || pin.GetPhysicalConnection() == null || pin.GetPhysicalConnection() == PhysicalConnection)
            .ToArray();
    }

    private void SetPin(int index, Pin pin)
    {
        var pair = PinPair;
        if (pair == null)
        {
            return;
        }

        var editor = new PhysicalConnectionEditor(PropertyCommandService);
        editor.SetNetPin(pair, pin, index, EntriesConnection);
        Execute(editor.GetMultiCommand());
    }

    protected IPropertyCommandService PropertyCommandService => compositionService?.Resolve<IPropertyCommandService>();

    protected void Execute(ICommand command)
    {
        if (command == null)
        {
            return;
        }

        if (documentContext?.CommandContext != null)
        {
            documentContext.CommandContext.Execute(command);
        }
        else
        {
            command.Execute();
        }
    }
}
