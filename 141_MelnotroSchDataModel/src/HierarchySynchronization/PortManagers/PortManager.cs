/*
 * Tracks, for one sheet, the server documents in use and the ports that no sheet entry is linked
 * to yet. CreatePortManager gives a SchematicPortManager only for a non-null document whose kind
 * is "SCH" (case ignored), and null for anything else. Subclasses supply port adding, editing and
 * the handling of extra documents. GetUnmatchedPorts and GetServerDocuments hand out the live
 * lists, so callers read and change the same collections the add and remove methods use.
 */
using System;
using System.Collections.Generic;

using RT_ClientServerInterface;
using RT_SchDataModel;

using Rt_Schematic;

using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HierarchySynchronization.PortManagers;

internal abstract class PortManager
{
    private readonly List<IServerDocument> documents;
    private readonly List<IAdaptedPort> unmatchedPorts;

    protected PortManager(IServerDocument document)
    {
        documents = new List<IServerDocument> {document};
        IsValid = true;

        unmatchedPorts = [];
    }

    public bool IsValid { get; protected set; }

    public int UnmatchedPortsCount => unmatchedPorts.Count;

    public static PortManager? CreatePortManager(IServerDocument? document, IRobotManager robotManager, IClient client,
        ISchDataModelHelper schDataModelHelper)
    {
        if (document == null || !string.Equals(document.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        return new SchematicPortManager(document, robotManager, client, schDataModelHelper);
    }

    public abstract bool SupportAdditionalDocument();

    public abstract List<IAdaptedPort>? AddPorts(IList<ISchSheetEntry> sheetEntryList);

    /// <summary>
    /// Returns false only for a null or empty list. Ports that are not in the unmatched list are
    /// passed over by List.Remove, and true is still returned for them.
    /// </summary>
    public virtual bool RemovePorts(List<IAdaptedPort> portList)
    {
        if (portList == null || portList.Count == 0) return false;
        foreach (var port in portList)
        {
            unmatchedPorts.Remove(port);
        }
        return true;
    }

    public abstract void EditPort(IPortSheetEntryLink portSheetEntryLink);

    public abstract void AddNewDocument(IServerDocument document);

    public virtual string ErrorString()
    {
        return string.Empty;
    }

    public void RemoveUnmatchedPort(IAdaptedPort aPort)
    {
        unmatchedPorts.Remove(aPort);
    }

    public void AddUnmatchedPort(IAdaptedPort aPort)
    {
        unmatchedPorts.Add(aPort);
    }

    public List<IServerDocument> GetServerDocuments()
    {
        return documents;
    }

    public List<IAdaptedPort> GetUnmatchedPorts()
    {
        return unmatchedPorts;
    }
}
