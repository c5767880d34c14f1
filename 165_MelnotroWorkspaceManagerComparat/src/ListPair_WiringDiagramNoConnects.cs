/*
 * Compares no-connect objects between a target and a reference document. When the harness feature
 * is off or no componentMapping was supplied, matching and similarity come from the base class and
 * matched pairs report nothing. Otherwise, a target matches a reference when the mapping for the
 * target's project maps the target's unique id name to the reference's unique id name, and the
 * similarity score is always 0. Matched pairs in that mode get a designator difference when the
 * physical part designators or the system-design unique id link disagree. Extra objects are always
 * attributed to the two lists' documents.
 */
using Comparators.Interfaces;
using DXP.DX.DM;
using DXP.Interfaces.Common;
using RT_Workspace;
using System.Collections.Generic;
using DXP.Interfaces.PDK.Comparator;
using Melnotro.WorkspaceManager.Comparators.Helpers;
using Melnotro.WorkspaceManager.Core.Helpers;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// Wiring Diagram No connects
/// </summary>
internal class ListPair_WiringDiagramNoConnects : DocumentListPair
{
    #region Construction

    /// <summary>
    /// May be null. A null mapping turns off all harness-specific handling in this class, even when
    /// the harness feature is enabled.
    /// </summary>
    private readonly Dictionary<string, ComponentMapping> componentMapping;

    public ListPair_WiringDiagramNoConnects(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList, Dictionary<string, ComponentMapping> componentMapping)
            : base(aComparator, aTargetList, aReferenceList)
    {
        this.componentMapping = componentMapping;
    }

    #endregion

    protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
    {
        // Unlike the connectors comparator, this always uses the two lists' documents and never
        // the objects' own owner documents.
        DifferenceManager.CreateDifferenceObject_ExtraObject(aOwnerDocument?.DocumentIntf, ReferenceList.Document.DocumentIntf,
            TargetList.Document.DocumentIntf, aObjectInDocument1?.ObjectIntf, aObjectInDocument2?.ObjectIntf);
    }

    /// <summary>
    /// Report designator differences of matched No Connects in Harness Mode
    /// </summary>
    /// <param name="aMatchedPair"></param>
    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        if (!FeaturesHelper.IsHarnessSourceEnabled() || componentMapping == null)
            return;

        // Works on the INoConnect interfaces taken from the pair rather than on DMObject wrappers,
        // so owner and parameter data come from DM_ calls.
        INoConnect targetNet = (INoConnect)aMatchedPair.GetTargetObject();
        INoConnect referenceObject = (INoConnect)aMatchedPair.GetReferenceObject();

        // The reference is primary only when its owner document is a harness wiring diagram;
        // otherwise the target is primary.
        bool isReferencePrimary = referenceObject.DM_OwnerDocument().DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;

        INoConnect primaryObject = isReferencePrimary ? referenceObject : targetNet;
        INoConnect secondaryObject = isReferencePrimary ? targetNet : referenceObject;

        // Both comparisons are evaluated with &. A designator difference is raised if the physical
        // part designators differ, or if the secondary's unique id name differs from the primary's
        // SystemDesignUniqueId parameter.
        if (!(DXP.StringUtils.SameStr(primaryObject.DM_PhysicalPartDesignator(), secondaryObject.DM_PhysicalPartDesignator()) &
              DXP.StringUtils.SameStr(secondaryObject.DM_UniqueIdName(), primaryObject.DM_GetStringParameterValue("SystemDesignUniqueId"))))       // UnilIqueId is the SD component unique id
        {
            DifferenceManager.CreateDifferenceObject_ComponentDesignator(secondaryObject, primaryObject,
                secondaryObject.DM_OwnerDocument(), primaryObject.DM_OwnerDocument());
        }
    }

    /// <summary>
    /// Check if a NoConnect in source matches a NoConnect in target
    /// </summary>
    protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
    {
        if (!FeaturesHelper.IsHarnessSourceEnabled() || componentMapping == null)
            return base.ObjectsPerfectMatch(aTargetObject, aReferenceObject);

        // A target whose project file name is missing from the mapping never matches in harness
        // mode.
        var projectPath = aTargetObject.OwnerDocument.Project.ProjectIntf.DM_ProjectFileName();
        if (!componentMapping.TryGetValue(projectPath, out var components))
        {
            return false;
        }

        INoConnect targetNoConnect = (INoConnect)aTargetObject.ObjectIntf;
        INoConnect referenceNoConnect = (INoConnect)aReferenceObject.ObjectIntf;
        // The unique id names are read from the underlying INoConnect interfaces. The target's
        // name must be in the mapping, and the reference's name must equal the mapped
        // SystemDesignComponentId.
        if (components.TryGetValue(targetNoConnect.DM_UniqueIdName(), out var mappingInfo) && DXP.StringUtils.SameText(referenceNoConnect.DM_UniqueIdName(), mappingInfo.SystemDesignComponentId))
            return true;

        return false;
    }

    /// <summary>
    /// In Harness Mode no similarity score is used.
    /// </summary>
    /// <param name="aTargetObject"></param>
    /// <param name="aReferenceObject"></param>
    /// <returns></returns>
    protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
    {
        // The harness path scores every pair 0 rather than using the base similarity score.
        if (!FeaturesHelper.IsHarnessSourceEnabled() || componentMapping == null)
            return base.GetSimilarityScore(aTargetObject, aReferenceObject);

        return 0;
    }

} // end of class ListPair_WiringDiagramNoConnects
