/*
 * Wraps a system design connection definition and exposes its entry numbers, mapped entries and
 * designator pairs, each read from the host interface. PinPairs builds its list on first read and
 * keeps it; MergeWith and RemapConnection change the underlying connection and then drop that
 * list, so the next read rebuilds it from the new data. HarnessNames can only be written and goes
 * straight to the host.
 */
using System.Collections.Generic;
using RT_SystemDesign.ECO;

namespace Melnotro.WorkspaceManager.Comparators;

internal class SystemDesignConnectionDefinition : DMObject
{
    private List<(string, string)> pinPairs;

    public IDM_SystemDesignConnectionDefinition ConnectionDefinitionIntf { get; }

    public string HarnessNames { set => ConnectionDefinitionIntf.DM_SetHarnessNames(value); }
    /// <summary>
    /// A null field means the pairs have not been read yet, or were invalidated by a change.
    /// </summary>
    public List<(string, string)> PinPairs => pinPairs ?? (pinPairs = GetConnections());

    public SystemDesignConnectionDefinition(IDM_SystemDesignConnectionDefinition dmConnection)
        : base(dmConnection)
    {
        ConnectionDefinitionIntf = dmConnection;
    }

    private List<(string, string)> GetConnections()
    {
        var result = new List<(string, string)>();
        int connectionCount = ConnectionDefinitionIntf.DM_GetConnectionCount();
        string entry1 = string.Empty;
        string entry2 = string.Empty;
        for (int i = 0; i < connectionCount; i++)
        {
            // Indexes for which the host returns false are skipped, so the list can be shorter
            // than the connection count.
            if (ConnectionDefinitionIntf.DM_GetConnection(i, ref entry1, ref entry2))
            {
                result.Add((entry1, entry2));
            }
        }
        return result;
    }

    public int Entry1 => ConnectionDefinitionIntf.DM_GetEntry1();
    public int Entry2 => ConnectionDefinitionIntf.DM_GetEntry2();

    public int MappedEntry1
    {
        get => ConnectionDefinitionIntf.DM_GetMappedEntry1();
        set => ConnectionDefinitionIntf.DM_SetMappedEntry1(value);
    }

    public int MappedEntry2
    {
        get => ConnectionDefinitionIntf.DM_GetMappedEntry2();
        set => ConnectionDefinitionIntf.DM_SetMappedEntry2(value);  
    }

    public void MergeWith(SystemDesignConnectionDefinition other)
    {
        ConnectionDefinitionIntf.MergeWith(other.ConnectionDefinitionIntf);
        pinPairs = null;
    }

    public void RemapConnection(SystemDesignEntryDefinition entry1, SystemDesignEntryDefinition entry2)
    {
        // With no connections there is no index 0 to rewrite, so the call does nothing.
        if (ConnectionDefinitionIntf.DM_GetConnectionCount() == 0)
        {
            return;
        }
        string storedEntry1 = string.Empty;
        string storedEntry2 = string.Empty;
        // Only the connection at index 0 is remapped; any later connections are left as stored.
        ConnectionDefinitionIntf.DM_GetConnection(0, ref storedEntry1, ref storedEntry2);
        string newEntry1 = storedEntry1;
        string newEntry2 = storedEntry2;

        // An unterminated entry keeps its stored designator. For example, stored ("J1", "J2") with
        // only entry2 terminated as "P5" becomes ("J1", "P5").
        if (entry1.TerminationType != Rt_SystemDesign.TerminationType.eUnterminated)
        {
            newEntry1 = entry1.Designator;
        }

        if (entry2.TerminationType != Rt_SystemDesign.TerminationType.eUnterminated)
        {
            newEntry2 = entry2.Designator;
        }

        ConnectionDefinitionIntf.DM_SetConnection(0, newEntry1, newEntry2);
        // The stored pair changed, so the cached PinPairs list must be rebuilt.
        pinPairs = null;
    }
}
