/*
 * Exposes a physical connection's designator and net name as editable properties for a properties
 * panel, on top of the base wrapper that holds the connection and its services. Each setter builds
 * a NetEditor over the base's PropertyCommandService, records a single property change and runs
 * the resulting multi-command through Execute, so every edit goes through the command path.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;

/// <summary>
/// A physical connection as a net of the properties panel: besides its pins, its designator and
/// the name of its net (the defined name, else the pins' external net names).
/// </summary>
public class PhysicalConnectionWrapper : PhysicalConnectionWrapperBase
{
    internal PhysicalConnectionWrapper(PhysicalConnection physicalConnection, LogicalConnection logicalConnection,
        BaseEntry firstEntry, Pin unmatedPin, IComponentCompositionService compositionService, IDocumentContext documentContext)
        : base(physicalConnection, logicalConnection, firstEntry, unmatedPin, compositionService, documentContext)
    {
    }

    public string Designator
    {
        get => PhysicalConnection?.Designator;
        set
        {
            // With no physical connection, the getter returns null and the setter does nothing.
            if (PhysicalConnection == null)
            {
                return;
            }

            var editor = new NetEditor(PropertyCommandService);
            editor.SetProperty(PhysicalConnection, connection => connection.Designator, value);
            Execute(editor.GetMultiCommand());
        }
    }

    public string NetName
    {
        // Reads Name, but the setter writes DefinedName, the name that takes precedence over the
        // pins' net names.
        get => PhysicalConnection?.Net?.Name;
        set
        {
            // Without a connection or a net, the getter returns null and the setter does nothing.
            if (PhysicalConnection?.Net == null)
            {
                return;
            }

            var editor = new NetEditor(PropertyCommandService);
            editor.SetProperty(PhysicalConnection.Net, net => net.DefinedName, value);
            Execute(editor.GetMultiCommand());
        }
    }
}
