/*
 * Describes a connection definition between two entries, given by id and name, together with a
 * list of pin-to-pin pairs. The constructor sets the object kind and creates an empty list. Pairs
 * are added through AddConnection, and the harness names serve as the short descriptor.
 */
using System.Collections.Generic;
using EDP.DM;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignConnectionDefinition : DMSystemDesignObject
{
    public int SdId { get; set; }
    public string HarnessNames { get; set; }
    public int Entry1 { get; set; }
    public string Entry1Name { get; set; }
    public int Entry2 { get; set; }
    public string Entry2Name { get; set; }

    public List<(string Pin1, string Pin2)> Connections { get; }

    public DMSystemDesignConnectionDefinition(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSDConnectionDefinition;
        Connections = new List<(string Pin1, string Pin2)>();
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignConnectionDefinitionAdapter(this);
    }

    /// <summary>
    /// Appends the pair as given. Nothing is checked here, so duplicate pairs and null pin names
    /// are all stored.
    /// </summary>
    public void AddConnection(string aPin1, string aPin2)
    {
        Connections.Add((aPin1, aPin2));
    }

    public override string GetState_ShortDescriptorString()
    {
        return HarnessNames;
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignConnectionDefinition(aOwnerDocument);
    }
}
