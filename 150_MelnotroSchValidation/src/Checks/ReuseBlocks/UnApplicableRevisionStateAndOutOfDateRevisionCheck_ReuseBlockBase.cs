/*
 * Revision check for reuse block objects. VisitReuseBlock files each object into the inherited
 * vaultComponents map, keyed by vault GUID and then item GUID. After the base class queries the
 * vault, ProcessParts looks up each object's own revision and reports it as not found, not
 * applicable, or out of date.
 */
using System.Collections.Generic;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

using Rt_EDMS;

using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ReuseBlocks;

public abstract class UnApplicableRevisionStateAndOutOfDateRevisionCheck_ReuseBlockBase<T> : UnApplicableRevisionStateAndOutOfDateRevisionCheckBase<T>
    where T : CoreCanvasObject, IHasDesignator, IReuseBlockImplementation
{
    protected UnApplicableRevisionStateAndOutOfDateRevisionCheck_ReuseBlockBase() : base(TErrorKind.ekReuseBlock_UnApplicableRevisionState, TErrorKind.ekReuseBlock_DesigItemOutOfDateRev, [TErrorKind.ekReuseBlock_UnApplicableRevisionState, TErrorKind.ekReuseBlock_DesigItemOutOfDateRev])
    {
    }

    protected void VisitReuseBlock(T schematicBlock)
    {
        string blockVaultGuid = schematicBlock.BlockVaultGuid;
        string blockItemGuid = schematicBlock.BlockItemGuid;

        // Objects missing any of the three GUIDs are never filed, so they are never queried or
        // reported.
        if(string.IsNullOrEmpty(blockItemGuid) || string.IsNullOrEmpty(schematicBlock.BlockItemRevisionGuid) || string.IsNullOrEmpty(blockVaultGuid))
            return;

        if(!vaultComponents.TryGetValue(blockVaultGuid, out Dictionary<string, List<T>>? blockList))
        {
            vaultComponents.Add(blockVaultGuid, blockList = new());
        }
        if(!blockList.TryGetValue(blockItemGuid, out List<T>? blocks))
        {
            blockList.Add(blockItemGuid, blocks = new());
        }
        blocks.Add(schematicBlock);
    }

    protected override void ProcessParts(Dictionary<string, List<T>> blocks, ComWrapperExt<IULB_ItemsResult> vaultItems, bool isLifecycleCheckAllowed)
    {
        // Maps each item GUID to the created date of its newest applicable released revision.
        Dictionary<string, double> items = ExtractNewestRevisions(vaultItems.Value);
        foreach(List<T> list in blocks.Values)
        {
            foreach(T obj in list)
            {
                using ComWrapperExt<IULB_ItemRevision> revision = new(vaultItems.Value.GetItemRevisionByGUID(obj.BlockItemRevisionGuid), vaultItems.Value);

                IULB_ItemRevision? itemRevision = revision.Value;
                // A revision that is not found always gets an out-of-date report, and gets a state
                // report only when the lifecycle feature is allowed.
                if(itemRevision is null)
                {
                    if(isLifecycleCheckAllowed)
                    {
                        AddUnApplicableRevisionState(obj, $"Can't perform revision status validation: Revision not found.");
                    }
                    AddOutOfDateRevision(obj, $"Can't perform revision status validation: Revision not found.");
                    continue;
                }
                // A non-applicable revision skips the out-of-date test, so it yields at most a
                // state violation.
                if(!itemRevision.GetIsApplicable())
                {
                    if(isLifecycleCheckAllowed)
                    {
                        AddUnApplicableRevisionState(obj, RT_Workspace.Consts.cErrorKindStrings[TErrorKind.ekReuseBlock_UnApplicableRevisionState]);
                    }
                    continue;
                }
                if(IsOutOfDateRevision(items, itemRevision))
                {
                    AddOutOfDateRevision(obj, $"Reuse Block revision is Out of Date.");
                }
            }
        }
    }
}
