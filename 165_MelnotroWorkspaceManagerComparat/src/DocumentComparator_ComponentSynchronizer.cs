/*
 * Synchronizes component link data on a PCB target document from a reference document. Run builds
 * search lists on both documents and pairs components by unique ID. It then either accepts the
 * pairs automatically or asks the user to confirm them through the dialog manager. Only when that
 * step reports a change and ModifyTargetComponents is set does ApplyComponentAssociations write
 * reference link fields into matched target PCB components, clear links on unmatched target
 * components and show the counts. Post-processing of the list pair and clearing of the search
 * lists sit in a finally block, so they run even if confirmation or writing throws.
 */
using Melnotro.WorkspaceManager.Core;
using DialogManager.Interfaces;
using Comparators.Interfaces;
using Differences.Interfaces;
using DXP;
using RT_PCB;
using RT_Workspace;
using Rt_UnifiedDataModel;

namespace Melnotro.WorkspaceManager.Comparators;

internal class DocumentComparator_ComponentSynchronizer : DocumentComparator_Logical
{
    /// <summary>
    /// Passes false for skipReCreation to the base and defaults ModifyTargetComponents to true, so
    /// a plain Run writes changes; callers clear it to only confirm matches.
    /// </summary>
    public DocumentComparator_ComponentSynchronizer(IDifferenceManager aDifferenceManager, bool aFullAutomaticMode = false)
          : base(aDifferenceManager, false)
    {
        fullAutomaticMode = aFullAutomaticMode;
        ModifyTargetComponents = true;
    }
    /// <summary>
    /// When false, Run still matches and confirms but leaves the target document untouched, and its
    /// result then only reflects whether matches were accepted.
    /// </summary>
    public bool ModifyTargetComponents {get; set; }

    public override bool Run()
    {
        bool isModified = false;
        Utils.BeginHourGlass(CursorIndex.crHourGlass);
        try
        {
            TargetDocument.ComponentSearchList_Create();
            ReferenceDocument.ComponentSearchList_Create();

            // Matching here is by unique ID only, and the hourglass ends before the confirmation
            // dialog below is shown.
            ListPairs_Components.PreProcess();
            ((ListPair_Components)ListPairs_Components).FindMatches(TComponentMappingMethod.eMapByUniqueId);
        }
        finally
        {
            Utils.EndHourGlass();
        }

        IWSM_DialogManager2? dialogManager = EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as IWSM_DialogManager2;

        try
        {
            // Without a state manager neither branch runs, so isModified stays false and nothing
            // is written.
            IECOObjectStateManager? ecoStateManager = WrapperFactory.Instance.UsedFlagManager as IECOObjectStateManager;
            if (ecoStateManager != null)
            {
                if (fullAutomaticMode)
                {
                    // Automatic mode counts as modified unconditionally, so the apply step always
                    // runs and reports its own outcome, including the up-to-date or no-links
                    // messages.
                    ComponentMatchHelper.AutomaticComponentMatching(ListPairs_Components, ecoStateManager);
                    isModified = true;
                }
                else
                {
                    // A missing dialog manager makes the whole call expression null, which falls
                    // back to false.
                    isModified = (dialogManager?.ConfirmComponentMatches(ListPairs_Components,
                       ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf, ecoStateManager))
                       ?? false;
                }
            }

            if (isModified)
            {
                if (ModifyTargetComponents)
                {
                    ApplyComponentAssociations();
                    TargetDocument?.DocumentIntf.DM_OpenAndFocusDocument();
                }
            }
        }
        finally
        {
            ListPairs_Components.PostProcess();

            TargetDocument.ClearAllSearchLists();
            ReferenceDocument.ClearAllSearchLists();
        }

        return isModified;
    }

    /// <summary>
    /// Walks every matched pair, then every unmatched target component, and tallies only real
    /// changes. Example: 3 pairs with changed link data and 1 unmatched target with a source
    /// designator set give "Component Links Modified in [file]" followed by "3 Links Modified" and
    /// "1 Links Removed", and the document is flagged as modified.
    /// </summary>
    void ApplyComponentAssociations()
    {
        int nSynchronized = 0;
        int nRemoved = 0;
        int nMatched = ListPairs_Components.GetMatchedPairCount();

        for (int i = 0; i < nMatched; i++)
        {
            MatchedPair matchedPair = (MatchedPair)ListPairs_Components.GetMatchedPair(i);
            if (SynchronizeComponentPair((Component)matchedPair.ReferenceObject, (Component)matchedPair.TargetObject))
            {
               nSynchronized++;
            }
        }

        int nUnmatchedCount = ListPairs_Components.UnMatchedObjects_Target.Count;

        for (int i = 0; i < nUnmatchedCount; i++)
        {
            Component aComponent = (Component)ListPairs_Components.UnMatchedObjects_Target[i];
            if (RemoveComponentLinks(aComponent))
            {
                nRemoved++;
            }
        }

        if ((nSynchronized + nRemoved) > 0)
        {
            string strMessage = "Component Links Modified in [" + TargetDocument?.DocumentIntf.DM_FileName() + "]\n\n";
            if (nSynchronized > 0)
            {
                strMessage += nSynchronized + " Links Modified\n";
            }
            if (nRemoved > 0)
            {
                strMessage += nRemoved + " Links Removed";
            }
            Utils.ShowInfo(strMessage);
            TargetDocument?.DocumentIntf.DM_UpdateDateModified();
            TargetDocument.ServerDocument?.SetModified(true);
        }
        else
        {
            // Nothing changed: if matched pairs exist, the links already agree; if there are no
            // pairs at all, there was nothing to link.
            if (ListPairs_Components.GetMatchedPairCount() > 0)
            {
                Utils.ShowInfo("Component Links are up to date in [" + TargetDocument?.DocumentIntf.DM_FileName() + "]");
            }
            else
            {
                Utils.ShowError("No Links to update");
            }
        }
    }

    /// <summary>
    /// Works only on PCB targets whose component has a PCB entity; anything else returns false. The
    /// unique ID name and path are copied before the comparison, so a pair can be updated there yet
    /// still return false and go uncounted when every link field already agrees.
    /// </summary>
    private bool SynchronizeComponentPair(Component aReferenceComponent, Component aTargetComponent)
    {
        if (TargetDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentPCB)
        {
            IUnifiedDataModel? dataModel = UDMUtils.GetDocumentDataModel(TargetDocument?.DocumentIntf);
            if (dataModel != null)
            {
                dataModel.BeginRead();
                try
                {
                    if (aTargetComponent.HasPcbEntity == true)
                    {
                        // 1.) update UUID, Name, Path since we matched by those
                        aTargetComponent.SetUniqueIdNameAndPath(aReferenceComponent.UniqueIdName, aReferenceComponent.UniqueIdPath);
                        
                        // 2.) set Component Link information 
                        if (dataModel.SupportsInterface(aTargetComponent.PcbHandle, out object componentAsObject))
                        {
                            if (componentAsObject is IPCB_Component pcbTargetComponent)
                            {
                                // The else-if chain stops at the first differing field; one
                                // difference is enough because all seven fields are then written
                                // together.
                                bool bLinkInfoHasChanged = false;
                                if (!StringUtils.SameStr(pcbTargetComponent.GetState_SourceDesignator(), aReferenceComponent.LogicalDesignator))
                                {
                                    bLinkInfoHasChanged = true;
                                }
                                else if (!StringUtils.SameStr(pcbTargetComponent.GetState_SourceUniqueId(), aReferenceComponent.UniqueId))
                                {
                                    bLinkInfoHasChanged = true;
                                }
                                else if (!StringUtils.SameStr(pcbTargetComponent.GetState_SourceHierarchicalPath(), aReferenceComponent.PhysicalPath))
                                {
                                    bLinkInfoHasChanged = true;
                                }
                                else if (!StringUtils.SameStr(pcbTargetComponent.GetState_SourceCompDesignItemID(), aReferenceComponent.DesignItemID))
                                {
                                    bLinkInfoHasChanged = true;
                                }
                                else if (!StringUtils.SameStr(pcbTargetComponent.GetState_SourceDescription(), aReferenceComponent.Description))
                                {
                                    bLinkInfoHasChanged = true;
                                }
                                else if (pcbTargetComponent.GetState_ChannelOffset() != aReferenceComponent.ChannelOffset)
                                {
                                    bLinkInfoHasChanged = true;
                                }
                                else if (!StringUtils.SameStr(pcbTargetComponent.GetState_SourceComponentLibrary(), aReferenceComponent.SourceLibraryName))
                                {
                                    bLinkInfoHasChanged = true;
                                }

                                if (bLinkInfoHasChanged)
                                {
                                    pcbTargetComponent.SetState_SourceDesignator(aReferenceComponent.LogicalDesignator);
                                    pcbTargetComponent.SetState_SourceUniqueId(aReferenceComponent.UniqueId);
                                    pcbTargetComponent.SetState_SourceHierarchicalPath(aReferenceComponent.PhysicalPath);
                                    pcbTargetComponent.SetState_ChannelOffset((uint)aReferenceComponent.ChannelOffset);
                                    pcbTargetComponent.SetState_SourceCompDesignItemID(aReferenceComponent.DesignItemID);
                                    pcbTargetComponent.SetState_SourceDescription(aReferenceComponent.Description);
                                    pcbTargetComponent.SetState_SourceComponentLibrary(aReferenceComponent.SourceLibraryName);
                                    // True only when link fields were written, which is what the
                                    // caller counts as synchronized.
                                    return true;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    dataModel.EndRead();
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Clears the link of a target component that has no reference partner. Name and path are
    /// blanked unconditionally. Designator, unique ID and hierarchical path are cleared only when
    /// at least one of them is non-empty; the other link fields written by SynchronizeComponentPair
    /// are left as they are.
    /// </summary>
    private bool RemoveComponentLinks(Component aTargetComponent)
    {
        if (TargetDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentPCB)
        {
            IUnifiedDataModel? dataModel = UDMUtils.GetDocumentDataModel(TargetDocument?.DocumentIntf);
            if (dataModel != null)
            {
                dataModel.BeginRead();
                try
                {
                    if (aTargetComponent.HasPcbEntity == true)
                    {
                        aTargetComponent.SetUniqueIdNameAndPath(string.Empty, string.Empty);

                        // set Component Link information 
                        if (dataModel.SupportsInterface(aTargetComponent.PcbHandle, out object componentAsObject))
                        {
                            if (componentAsObject is IPCB_Component pcbTargetComponent)
                            {
                                if (!string.IsNullOrEmpty(pcbTargetComponent.GetState_SourceDesignator()) ||
                                   !string.IsNullOrEmpty(pcbTargetComponent.GetState_SourceUniqueId()) ||
                                   !string.IsNullOrEmpty(pcbTargetComponent.GetState_SourceHierarchicalPath()))
                                {
                                    pcbTargetComponent.SetState_SourceDesignator(string.Empty);
                                    pcbTargetComponent.SetState_SourceUniqueId(string.Empty);
                                    pcbTargetComponent.SetState_SourceHierarchicalPath(string.Empty);
                                    return true;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    dataModel.EndRead();
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Scans the reference side of the component pairs and returns true at the first Component
    /// whose UniqueId is empty, null or equal to "$$$"; entries that are not Component are skipped,
    /// and an empty list gives false.
    /// </summary>
    public bool HasUnidentifiedReferenceIds()
    {
        int count = ListPairs_Components.ReferenceList.Count;

        for (int i = 0; i < count; ++i)
        {
            if (ListPairs_Components.ReferenceList[i] is Component referenceComponent)
            {
                string uniqueId = referenceComponent.UniqueId;

                if (string.IsNullOrEmpty(uniqueId) || uniqueId.Equals("$$$"))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Fixed at construction; selects automatic matching over the confirmation dialog in Run.
    /// </summary>
    private readonly bool fullAutomaticMode;
}
