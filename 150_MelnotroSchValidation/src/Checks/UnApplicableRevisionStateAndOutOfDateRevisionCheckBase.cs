/*
 * Long-running revision check. Subclasses file objects per vault during visiting. Finish then runs
 * Process through ContextSwitcher.MainContextSync. For each vault, it reports an unreachable or
 * disabled vault, or one lacking hidden revision support. Otherwise it queries all item GUIDs in
 * one call and passes the result to the subclass's ProcessParts. Per-object reports go through two
 * helpers that merge objects sharing a designator and message into one violation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Common;

using Rt_EDMS;

using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks;

public abstract class UnApplicableRevisionStateAndOutOfDateRevisionCheckBase<T> : SchematicViolationCheck, ILongRunningCheck
    where T : CoreCanvasObject, IHasDesignator
{
    private static readonly TEDMS_GetOptions EdmsOptions;
    private static readonly TEDMS_VaultFlags EdmsVaultFlags;

    /// <summary>
    /// Vault GUID, then item GUID, then the objects using that item. An entry is created only when
    /// an object is added, so no list is empty.
    /// </summary>
    protected readonly Dictionary<string, Dictionary<string, List<T>>> vaultComponents = new();
    /// <summary>
    /// Both maps are created lazily, keyed by (designator, message).
    /// </summary>
    private Dictionary<ValueTuple<string, string>, OutOfDateRevision<T>>? outOfDateViolations;
    private Dictionary<ValueTuple<string, string>, UnApplicableRevisionState<T>>? revisionStatesViolations;

    /// <summary>
    /// Kept from Visit(ProjectData) so GetNoErcInfo can find each object's schematic.
    /// </summary>
    private ProjectData? project;

    private readonly TErrorKind unApplicableRevisionStateKind;
    private readonly TErrorKind outOfDateRevisionKind;

    protected UnApplicableRevisionStateAndOutOfDateRevisionCheckBase(TErrorKind unApplicableRevisionStateKind, TErrorKind outOfDateRevisionKind, TErrorKind[] errorKinds) : base(errorKinds)
    {
        this.unApplicableRevisionStateKind = unApplicableRevisionStateKind;
        this.outOfDateRevisionKind = outOfDateRevisionKind;
    }

    public override void Visit(ProjectData project)
    {
        this.project = project;
    }

    public override void Finish()
    {
        ContextSwitcher.MainContextSync(Process);
    }

    /// <summary>
    /// Suppression info comes from the schematic that owns the object.
    /// </summary>
    protected NoErcsCollectiveInfo GetNoErcInfo(CoreObject obj) => SuppressionProvider.CreateSchematicSuppressionProvider(obj.GetSchematic(project)).GetNoErcsCollectiveInfo(obj);

    private void Process()
    {
        // With nothing collected, the vault manager is never resolved.
        if(vaultComponents.Count == 0)
            return;
        IEDMS_VaultManager vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();
        foreach((string vaultGuid, Dictionary<string, List<T>> components) in vaultComponents)
        {
            using ComWrapperExt<IEDMS_Vault> vault = new(vaultManager.GetInstalledVaultByGUID(vaultGuid), vaultManager);
            // Vault-level problems are reported once per vault, against the first object of its
            // first item.
            T firstComponent = components.Values.First().First();
            // A missing or disabled vault gets both violations once, and its items are not
            // queried.
            if(vault.Value is null || !vault.Value.GetEnabled())
            {
                NoErcsCollectiveInfo noErcInfo = GetNoErcInfo(firstComponent);
                AddViolation(new UnApplicableRevisionState<T>(unApplicableRevisionStateKind, firstComponent, $"Can't perform revision status validation: Failed to connect to server."), noErcInfo);
                AddViolation(new OutOfDateRevision<T>(outOfDateRevisionKind, firstComponent, "Can't perform revision status validation: Failed to connect to server."), noErcInfo);
                continue;
            }
            bool isLifecycleCheckAllowed = DXP.Utils.IsFeatureAllowed(vault.Value, "Melnotro_AFS_Lifecycle");
            // Without hidden revision support, at most a state violation is raised, and no
            // out-of-date one.
            if(!vault.Value.IsFeatureSupported("HiddenRevisionSupport"))
            {
                if(isLifecycleCheckAllowed)
                {
                    AddViolation(new UnApplicableRevisionState<T>(unApplicableRevisionStateKind, firstComponent, $"Can't perform revision state validation: {vault.Value.GetHRID()} doesn't support revision state validation."), GetNoErcInfo(firstComponent));
                }
                continue;
            }
            ProcessVaultItems(vault, components, isLifecycleCheckAllowed);
        }
    }

    private void ProcessVaultItems(ComWrapperExt<IEDMS_Vault> vault, Dictionary<string, List<T>> components, bool isLifecycleCheckAllowed)
    {
        using ComWrapperExt<IULB_ItemsResult> vaultItems = new(vault.Value.GetItemsByGUIDEx(string.Join("|", components.Keys), EdmsOptions, EdmsVaultFlags, null, null), vault.Value);
        using ComWrapperExt<IEDM_Result> edmRecordResultList = new(vaultItems.Value.GetResult(), vaultItems.Value);
        // On a failed query every object gets both failure violations, the state one only if
        // lifecycle is allowed, carrying the result's message.
        if(edmRecordResultList.Value.GetSuccess())
        {
            ProcessParts(components, vaultItems, isLifecycleCheckAllowed);
            return;
        }
        foreach(List<T> parts in components.Values)
        {
            foreach(T part in parts)
            {
                string error = edmRecordResultList.Value.GetMessage();
                if(isLifecycleCheckAllowed)
                {
                    AddViolation(new UnApplicableRevisionState<T>(unApplicableRevisionStateKind, part, $"Can't perform revision status validation: {error}."), GetNoErcInfo(part));
                }
                AddViolation(new OutOfDateRevision<T>(outOfDateRevisionKind, part, $"Can't perform revision status validation: {error}."), GetNoErcInfo(part));
            }
        }
    }

    protected abstract void ProcessParts(Dictionary<string, List<T>> components, ComWrapperExt<IULB_ItemsResult> vaultItems, bool isLifecycleCheckAllowed);

    protected void AddOutOfDateRevision(T part, string message)
    {
        outOfDateViolations ??= new();
        // Example: two objects designated U1 with "Revision not found" share one violation, and
        // the second is added as an affected object. A different message creates a separate
        // violation.
        ValueTuple<string, string> key = ValueTuple.Create(part.Designator, message);
        if(outOfDateViolations.TryGetValue(key, out OutOfDateRevision<T>? checkViolation))
        {
            checkViolation.AddAffectedObject(part);
            return;
        }
        OutOfDateRevision<T> checkViolation2 = new(outOfDateRevisionKind, part, message);
        AddViolation(checkViolation2, GetNoErcInfo(part));
        outOfDateViolations.Add(key, checkViolation2);
    }

    protected void AddUnApplicableRevisionState(T part, string message)
    {
        revisionStatesViolations ??= new();
        ValueTuple<string, string> key = ValueTuple.Create(part.Designator, message);
        if(revisionStatesViolations.TryGetValue(key, out UnApplicableRevisionState<T>? checkViolation))
        {
            checkViolation.AddAffectedObject(part);
            return;
        }
        UnApplicableRevisionState<T> checkViolation2 = new(unApplicableRevisionStateKind, part, message);
        AddViolation(checkViolation2, GetNoErcInfo(part));
        revisionStatesViolations.Add(key, checkViolation2);
    }

    protected bool IsOutOfDateRevision(Dictionary<string, double> itemRevisionList, IULB_ItemRevision itemRevision)
    {
        // The map value is the newest applicable revision's created date. Example: newest 45000
        // against this revision's 44900 means out of date. An item missing from the map is never
        // out of date.
        return itemRevisionList.TryGetValue(itemRevision.GetItemGUID(), out double releaseDate) && releaseDate > itemRevision.GetCreatedDate();
    }

    protected static Dictionary<string, double> ExtractNewestRevisions(IULB_ItemsResult items)
    {
        Dictionary<string, double> result = new();
        int revisionsCount = items.GetRevisionsCount();
        for(int i = 0; i < revisionsCount; i++)
        {
            using ComWrapperExt<IULB_ItemRevision> revision = new(items.GetItemRevision(i), items);
            IULB_ItemRevision? itemRevision = revision.Value;
            // Skips revisions that are null, not applicable, or have a release date of zero or
            // less. For each item the largest created date wins.
            if(itemRevision is null || !itemRevision.GetIsApplicable() || itemRevision.GetReleaseDate() <= 0)
                continue;
            string guid = itemRevision.GetItemGUID();
            if(!result.TryGetValue(guid, out double createdDate) || createdDate < itemRevision.GetCreatedDate())
            {
                result[guid] = itemRevision.GetCreatedDate();
            }
        }
        return result;
    }
}
