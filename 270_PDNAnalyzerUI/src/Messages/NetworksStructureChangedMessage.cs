/*
 * Collects the networks affected by a change, starting from an empty set. AddAffectedNetwork can
 * be called any number of times, and the HashSet ignores models already present. Networks exposes
 * that live set rather than a copy.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;
using System.Collections.Generic;

namespace PDNAnalyzer.UI.Messages;

public class NetworksStructureChangedMessage : MessageBase
{
    private readonly HashSet<INetworkDataModel> affectedModels = new();

    public NetworksStructureChangedMessage(object sender) : base(sender)
    {
    }

    public void AddAffectedNetwork(params INetworkDataModel[] networks)
    {
        foreach (var item in networks)
        {
            affectedModels.Add(item);
        }
    }

    public ISet<INetworkDataModel> Networks => affectedModels;
}
