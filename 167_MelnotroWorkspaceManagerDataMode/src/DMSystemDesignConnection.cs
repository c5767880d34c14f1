/*
 * Models one schematic connection in a system design diagram, with its connection type and three
 * owned lists: parts, physical connections and entries. Tree and short descriptors both come from
 * a single switch that turns the connection type into readable text. Replicate on the base class
 * uses CreateInstance to produce this type, and the result is then passed through the inherited
 * Assign.
 */
using System;
using DXP;
using EDP;
using RT_System;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignConnection : DMSystemDesignObject
{
    public TSdConnectionType ConnectionType { get; set; }

    public ConnectiveList Parts { get; private set; }

    public ConnectiveList PhysicalConnections { get; private set; }

    public ConnectiveList Entries { get; private set; }

    public DMSystemDesignConnection(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSLDiagramConnection;
        // The type starts as unassigned, so the descriptor reads "Unknown Type" until a caller
        // sets a real type.
        ConnectionType = TSdConnectionType.sdctUnassigned;
        PhysicalConnections = new ConnectiveList(aDocument, 10, 10);
        // Parts use a comparer on part names and numbers and accept duplicates; the other two
        // lists are built without a comparer.
        Parts = new ConnectiveList(aDocument, InstanceUtils.ComparePartNamesAndPartNumbers, DXP.Types.TDuplicates.dupAccept, 10, 50);
        Entries = new ConnectiveList(aDocument, 10, 10);
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignConnectionAdapter(this);
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignConnection(aOwnerDocument);
    }

    /// <summary>
    /// Any type outside the five listed values falls to "Unknown Type". For example, Designator
    /// "C3" with a cable type gives "Schematic Connection C3 (Cable)".
    /// </summary>
    public override string GetState_TreeDescriptorString()
    {
        string type;
        switch (ConnectionType)
        {
            case TSdConnectionType.sdctDirect:
                type = "Direct";
                break;
            case TSdConnectionType.sdctWire:
                type = "Wire";
                break;
            case TSdConnectionType.sdctWireGroup:
                type = "Wire Group";
                break;
            case TSdConnectionType.sdctCable:
                type = "Cable";
                break;
            case TSdConnectionType.sdctHarness:
                type = "Harness";
                break;
            default:
                type = "Unknown Type";
                break;
        }

        return $"Schematic Connection {Designator} ({type})";
    }

    public override string GetState_ShortDescriptorString()
    {
        return GetState_TreeDescriptorString();
    }
}
