/*
 * Models a component revision in where-used results. The base class is given the Component content
 * type, and the constructor resolves the lifecycle state once through the inherited
 * GetLifeCycleInfo. The state's hrid and color are then read from that stored value.
 */
using Melnotro.Sdk.DxpAppServer;
using System.Collections.Generic;
using Melnotro.WhereUsed.Interfaces;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedComponentData : WhereUsedData, IWhereUsedComponentData
{
    private readonly ILifeCycleInfo lifeCycleInfo;
    
    /// <summary>
    /// The display name is the effective revision's HRID and Comment joined by one space.
    /// </summary>
    public override string Name => EffectiveRevision.HRID + " " + EffectiveRevision.Comment;
    public string? LifeCycleStateHrid => lifeCycleInfo.Hrid;
    public uint LifeCycleStateColor => lifeCycleInfo.Color;

    public WhereUsedComponentData(VaultClient vaultClient, VaultItemRevision effectiveRevision, List<WhereUsedRelation> relations, int timesUsed) 
        : base(vaultClient, effectiveRevision, relations, timesUsed, WhereUsedContentType.Component)
    {
        lifeCycleInfo = GetLifeCycleInfo(effectiveRevision.LifeCycleStateGUID);
    }
}
