/*
 * Compares wiring-diagram connectors, held as components, between a target and a reference, with
 * the behaviour switched by the harness-source feature flag. Outside harness mode, a target
 * matches a reference when its SystemDesignUniqueId parameter equals the reference's UniqueIdName,
 * and similarity scoring falls back to the base class. In harness mode, matching goes through
 * componentMapping keyed by the target's project file name, and the similarity score is always 0.
 * Reporting treats the side owned by a harness wiring diagram as primary and compares designators
 * and vault GUIDs. After the base post-processing, the search ids of matched parts are updated.
 */
using Melnotro;
using Melnotro.WorkspaceManager.Comparators.Helpers;
using Melnotro.WorkspaceManager.Core.Helpers;
using Comparators.Interfaces;
using DXP.Interfaces.Common;
using DXP.Interfaces.PDK.Comparator;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// Wiring Diagram connectors comparator
/// </summary>
internal class ListPair_WiringDiagramConnectors : DocumentListPair_Components
{
    #region Construction

    /// <summary>
    /// The outer key is a project file name. The inner lookup maps a target component's
    /// UniqueIdName to mapping info carrying SystemDesignComponentId, and it is read only in
    /// harness mode.
    /// </summary>
    private readonly Dictionary<string, ComponentMapping> componentMapping;

    /// <summary>
    /// The mapping is stored as given. In harness mode ObjectsPerfectMatch calls TryGetValue on it
    /// without a null check, so a dictionary must be supplied then.
    /// </summary>
    public ListPair_WiringDiagramConnectors(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList, Dictionary<string, ComponentMapping> componentMapping)
        : base(aDocumentComparator, aTargetList, aReferenceList)
    {
        this.componentMapping = componentMapping;
    }
    #endregion

    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        // idMatch is never changed and only serves as the starting true value in the idMatch2
        // conjunction.
        bool idMatch = true;
        Component targetComponent = (Component)aMatchedPair.TargetObject;
        Component referenceComponent = (Component)aMatchedPair.ReferenceObject;

        // id1 to id3 are the target's vault, item and revision GUIDs, and id4 to id6 are the same
        // fields of the reference.
        string id1 = targetComponent.VaultGUID;
        string id2 = targetComponent.ItemGUID;
        string id3 = targetComponent.RevisionGUID;
        string id4 = referenceComponent.VaultGUID;
        string id5 = referenceComponent.ItemGUID;
        string id6 = referenceComponent.RevisionGUID;

        // The reference is primary only when its owner document is a harness wiring diagram. In
        // every other case the target is primary, even when neither side is a harness diagram.
        bool isReferencePrimary = referenceComponent.OwnerDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;

        Component primaryComponent = isReferencePrimary ? referenceComponent : targetComponent;
        Component secondaryComponent = isReferencePrimary ? targetComponent : referenceComponent;

        // This branch ends with a return, so in harness mode the non-harness designator and
        // revision checks below never run.
        if (FeaturesHelper.IsHarnessSourceEnabled() == true)
        {
            // Harness mode
            if (!(DXP.StringUtils.SameStr(primaryComponent.LogicalDesignator, secondaryComponent.LogicalDesignator) &
                  DXP.StringUtils.SameStr(secondaryComponent.UniqueIdName, primaryComponent.GetStringParameterValue("SystemDesignUniqueId")))) // UnilIqueId is the SD component unique id
            {
                // The designator difference fires when the logical designators differ, or when the
                // secondary's UniqueIdName differs from the primary's SystemDesignUniqueId
                // parameter. The non-short-circuit & evaluates both comparisons.
                DifferenceManager.CreateDifferenceObject_ComponentDesignator(secondaryComponent.ObjectIntf, primaryComponent.ObjectIntf,
                    secondaryComponent.OwnerDocument.DocumentIntf, primaryComponent.OwnerDocument.DocumentIntf);
            }

            // Normally if SystemDesignUniqueId is different, then this pair of components should not read this function
            bool idMatch2 = idMatch &
                            DXP.StringUtils.SameStr(id1, id4) &         // Check that VaultId matches
                            DXP.StringUtils.SameStr(id2, id5);          // Check ItemGuid matches

            // If the primary has no ItemGUID, its DesignItemID is used, otherwise its
            // RevisionGUID. For example, with an empty ItemGUID and DesignItemID "X", id7 is "X"
            // and must equal the secondary's RevisionGUID.
            string id7 = string.IsNullOrEmpty(primaryComponent.ItemGUID) ? primaryComponent.DesignItemID : primaryComponent.RevisionGUID;       // Use ItemGuid or DesignItemID as second check id - revision guid is third
            string id8 = secondaryComponent.RevisionGUID;
            if (!(idMatch2 &
                  DXP.StringUtils.SameStr(id7, id8)))                   // Check that DesignItemId matches
            {
                // A harness component difference is raised when the vault GUIDs differ, the item
                // GUIDs differ, or id7 differs from id8. id1 to id6 follow target/reference order,
                // but the equality tests are symmetric.
                DifferenceManager.CreateDifferenceObject_HarnessComponent(primaryComponent.OwnerDocument.DocumentIntf, secondaryComponent.ObjectIntf, primaryComponent.ObjectIntf,
                    secondaryComponent.OwnerDocument.DocumentIntf, primaryComponent.OwnerDocument.DocumentIntf);
            }

            return;
        }

        // non Harness mode
        if (!DXP.StringUtils.SameStr(referenceComponent.LogicalDesignator, targetComponent.LogicalDesignator))
        {
            // In non-harness mode the designators are compared directly by target and reference,
            // yet the difference is still passed in secondary-then-primary order.
            DifferenceManager.CreateDifferenceObject_ComponentDesignator(secondaryComponent.ObjectIntf, primaryComponent.ObjectIntf,
                secondaryComponent.OwnerDocument.DocumentIntf, primaryComponent.OwnerDocument.DocumentIntf);
        }

        // The revision is checked only when the target has all three GUIDs and the vault and item
        // GUIDs both match. Mismatched vault or item GUIDs produce no difference in this branch.
        if (!string.IsNullOrEmpty(id1) && !string.IsNullOrEmpty(id2) && !string.IsNullOrEmpty(id3))        // Vault data exists
        {
            if (DXP.StringUtils.SameStr(id1, id4) & DXP.StringUtils.SameStr(id2, id5))                    // Vault id's match
            {
                if (!DXP.StringUtils.SameStr(id3, id6))
                {
                    DifferenceManager.CreateDifferenceObject_ComponentRevisionGUID(secondaryComponent.ObjectIntf, primaryComponent.ObjectIntf,
                        secondaryComponent.OwnerDocument.DocumentIntf, primaryComponent.OwnerDocument.DocumentIntf);
                }
            }
        }
    }

    protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
    {
        // Each object's own owner document is preferred. The list's document is used when the
        // object or its owner is null.
        Document referenceDocument;
        if (aObjectInDocument1 != null && aObjectInDocument1.OwnerDocument != null)
            referenceDocument = aObjectInDocument1.OwnerDocument;

        else
            referenceDocument = ReferenceList.Document;

        Document targetDocument;
        if (aObjectInDocument2 != null && aObjectInDocument2.OwnerDocument != null)
            targetDocument = aObjectInDocument2.OwnerDocument;

        else
            targetDocument = TargetList.Document;

        DifferenceManager.CreateDifferenceObject_ExtraObject(aOwnerDocument?.DocumentIntf, referenceDocument?.DocumentIntf,
            targetDocument?.DocumentIntf, aObjectInDocument1?.ObjectIntf, aObjectInDocument2?.ObjectIntf);
    }

    protected override bool ObjectsPerfectMatch(DMObject aTargetComponent, DMObject aReferenceComponent)
    {
        // Non-harness path: a target without a SystemDesignUniqueId parameter never perfectly
        // matches.
        if (!FeaturesHelper.IsHarnessSourceEnabled())
        {
            // Checking the SystemDesignUniqueId Id parameter
            string targetId = aTargetComponent?.GetStringParameterValue("SystemDesignUniqueId");
            if (string.IsNullOrEmpty(targetId))
                return false;
            // The reference is cast to Component here, while the target is read only through its
            // parameter.
            return DXP.StringUtils.SameText(targetId, ((Component)aReferenceComponent).UniqueIdName);
        }

        // In Harness Mode we are lucky, that the SD Component uniqueid is also known in Vault Data so we can use this for verification which components match
        // so use componentMapping to find the component match

        var projectPath = aTargetComponent.OwnerDocument.Project.ProjectIntf.DM_ProjectFileName();
        // A target whose project file name is missing from the mapping has no perfect match in
        // harness mode.
        if (!componentMapping.TryGetValue(projectPath, out var components))
        {
            return false;
        }

        Component referenceComponentTyped = (Component)aReferenceComponent;
        Component targetComponent = (Component)aTargetComponent;

        // Example: the mapping holds target UniqueIdName "T1" with SystemDesignComponentId "S1".
        // That target then matches only a reference whose UniqueIdName equals "S1".
        if (components.TryGetValue(targetComponent.UniqueIdName, out var mappingInfo) && DXP.StringUtils.SameText(referenceComponentTyped.UniqueIdName, mappingInfo.SystemDesignComponentId))
            return true;

        return false;
    }

    /// <summary>
    /// In Harness Mode no similarity score is used.
    /// </summary>
    protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
    {
        if (!FeaturesHelper.IsHarnessSourceEnabled())
            return base.GetSimilarityScore(aTargetObject, aReferenceObject);

        // In harness mode every pair scores 0 instead of the base similarity score.
        return 0;
    }

    /// <summary>
    /// Update the searchid for all components which have been matched. This is neccesary for all ECO Reports.
    /// </summary>
    public override void PostProcess()
    {
        // The base post-processing finishes before the search ids of matched parts are updated.
        base.PostProcess();
        UpdateSearchIdsForMatchedParts();
    }
} // end of class ListPair_WiringDiagramConnectors
