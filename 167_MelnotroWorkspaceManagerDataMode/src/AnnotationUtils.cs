/*
 * Drives schematic and harness annotation for a project or a single document. It picks the
 * documents to work on and sorts them by each document's annotation order. It then records each
 * annotation object's current designator and part ID, runs reset and annotate passes through an
 * annotator factory loaded by reflection, and turns differences between current and new values
 * into change-manager modifications. The non-GUI entry points run CreateSheetList,
 * UpdateAllFromOriginal, an optional reset, an optional annotate and CreateECO in that order, and
 * every pass over objects goes through IterateAnnotationObjects. The factory is a lazily created
 * static shared by all callers under a lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel;


/// <summary>
/// Builds the list of sheets to annotate, runs resets and annotation through the annotator loaded
/// from Melnotro.Sch.Annotation.dll, and turns the resulting designator and part ID differences
/// into a change order.
/// </summary>
internal static class AnnotationUtils
{
    /// <summary>
    /// Compiles components (and nothing else) on the documents an annotation run will touch, so
    /// their designators and part IDs are current before any sheet list is built. Returns true only
    /// if at least one document was compiled. The branching mirrors Annotate_CreateSheetList: a
    /// single-document project, a harness project, or any other project. Unlike the sheet list,
    /// this pass does not skip device sheets.
    /// </summary>
    public static bool Annotate_RunPreProcess(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        bool result = false;

        // A single-document project needs a non-null document. That document is compiled through
        // the workspace-manager wrapper found by its full path, not through DMObjectHelper.
        if (project.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Document
            && document != null)
        {
            GetDocument(document).DoCompileComponentsOnly();
            result = true;
        }
        else if (project.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectHarness)
        {
            // In a harness project, a wiring diagram passed in is compiled on its own. Any other
            // document, including a layout drawing, makes every layout drawing in the project
            // compile instead.
            if (document.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
            {
                DMObjectHelper.DoCompileComponentsOnly(document);
                result = true;
            }
            else
            {
                // The count is read once, so documents added during the loop are not visited.
                for (int i = 0, endIndex = project.DM_LogicalDocumentCount(); i < endIndex; ++i)
                {
                    RT_Workspace.IDocument doubleSheet = project.DM_LogicalDocuments(i);
                    if (doubleSheet.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing)
                    {
                        DMObjectHelper.DoCompileComponentsOnly(doubleSheet);
                        result = true;
                    }
                }
            }
        }
        else
        {
            // In other projects, every logical document whose kind is one of the classic schematic
            // kinds is compiled. Other kinds are skipped and leave result unchanged.
            for (int i = 0, endIndex = project.DM_LogicalDocumentCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDocument sheet = project.DM_LogicalDocuments(i);
                if (System.Linq.Enumerable.Contains(RT_Workspace.Consts.cClassicSchDocumentIds, sheet.DM_ObjectKind()))
                {
                    DMObjectHelper.DoCompileComponentsOnly(sheet);
                    result = true;
                }
            }
        }

        return result;

    }




    //..........................................................................................
    public static bool Annotate_RunGUI(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        // Opens the interactive annotation setup for this project and document. The dialog
        // manager's return value is passed straight back.
        return SetupAnnotate(project, document);
    }

    //..........................................................................................
    public static bool Annotate_ResetDesignators(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        // Resets all designators without annotating afterwards, then raises the change order
        // without a preview dialog.
        return Annotate_RunNonGUI(project, document, TResetAction.eResetAction_All, false);
    }

    //..........................................................................................
    public static bool Annotate_RunResetDuplicate(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        // Resets only designators that the annotator's ResetInvalid pass treats as invalid. No
        // annotation follows.
        return Annotate_RunNonGUI(project, document, TResetAction.eResetAction_Duplicate, false);
    }

    //..........................................................................................
    public static bool Annotate_RunQuiet(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        // Annotates without any reset first, so existing designators are kept where the annotator
        // leaves them.
        return Annotate_RunNonGUI(project, document, TResetAction.eResetAction_None, true);
    }

    //..........................................................................................
    public static bool Annotate_RunAll(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        // Full cycle: reset every designator, then annotate all sheets, then build the change
        // order.
        return Annotate_RunNonGUI(project, document, TResetAction.eResetAction_All, true);
    }

    //..........................................................................................
    public static bool Annotate_RunBackAnnotate(RT_Workspace.IProject project, RT_Workspace.IDocument document)
    {
        // Same dialog path as Annotate_RunGUI, but with the back-annotate flag set so the dialog
        // manager can choose that mode.
        return SetupAnnotate(project, document, true);
    }

    //..........................................................................................
    private static bool SetupAnnotate(RT_Workspace.IProject project, RT_Workspace.IDocument document, bool runBackAnnotate = false)
    {
        // Both GUI entry points funnel through here. runBackAnnotate defaults to false for the
        // plain GUI run.
        return BasicUtils.TheWorkspace.DialogManager.SetupAnnotate(project, document, runBackAnnotate);
    }

    //..........................................................................................
    private static bool Annotate_RunNonGUI(RT_Workspace.IProject project, RT_Workspace.IDocument document, TResetAction doReset, bool doAnnotate)
    {
        // Shared body of the four non-GUI modes. The steps must stay in this order: the snapshot
        // seeds Old and New from the current values, each reset or annotate step then moves New
        // into Old before the annotator runs, and the ECO compares the current values against the
        // final New values. Returns true whenever no exception escapes, whatever the ECO outcome.
        List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList = null;
        try
        {
            sheetList = Annotate_CreateSheetList(project, document);
            // Without this snapshot, New would hold whatever a previous run left behind. The ECO
            // would then report stale changes.
            Annotate_UpdateAllFromOriginal(sheetList);
            if (doReset == TResetAction.eResetAction_All)
            {
                Annotate_DoResetDesignators(sheetList, project);
            }
            else if (doReset == TResetAction.eResetAction_Duplicate)
            {
                Annotate_DoResetDuplicate(sheetList, project);
            }
            if (doAnnotate)
            {
                Annotate_DoAnnotate(sheetList, project);
            }
            // showDialog is false, so the ECO validates, asks for confirmation and applies the
            // changes instead of opening the change dialog straight away.
            Annotate_CreateECO(sheetList, project, false);
        }
        finally
        {
            sheetList = null;
        }
        return true;
    }
    //..........................................................................................
    private static WS_Interfaces.IWSM_Document GetDocument(RT_Workspace.IDocument doc)
    {
        // Resolves the workspace-manager view of a document by looking up its full path in the
        // global workspace. Annotate_RunPreProcess needs this for the compile call in the
        // single-document case.
        return ((WS_Interfaces.IWSM_Workspace)EDP.GlobalVars.EDPWorkspace).DM_GetDocumentFromPath_WSM(doc.DM_FullPath());
    }

    //---------------------------------------------------------------------------------------------
    // Create an array of sheets that need to be annotated.
    // Note that the list is sorted in order of sheet annotation order.

    // ..........................................................................................
    public static List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> Annotate_CreateSheetList(
            RT_Workspace.IProject project,
            RT_Workspace.IDocument document)
    {
        // Each entry pairs a document with its own annotation options object. The order-fixing
        // loop below writes through those options objects, so the change is seen by anything that
        // later reads that document's options.
        var newSheetList = new List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)>();

        // Keeps only non-null classic schematic documents that are not device sheets. A null
        // document passed in a single-document project therefore yields an empty list.
        void ProcessSheet(RT_Workspace.IDocument sheet)
        {
                if (sheet != null && System.Linq.Enumerable.Contains(RT_Workspace.Consts.cClassicSchDocumentIds, sheet.DM_ObjectKind())
                    && DMObjectHelper.IsDeviceSheet(sheet) == false)
                {
                    newSheetList.Add(CreateSheetInfo(sheet));
                }
        }

        // Adds the document only when its kind matches the requested harness kind. The bool result
        // tells the caller whether a wiring diagram was taken, so it can fall back to layout
        // drawings.
        bool ProcessHarnessDoc(RT_Workspace.IDocument harnessDoc, RT_Workspace.TWorkspaceObjectId harnessDocKind)
        {
            if (harnessDoc != null && harnessDoc.DM_ObjectKind() == harnessDocKind)
            {
                newSheetList.Add(CreateSheetInfo(harnessDoc));
                return true;
            }

            return false;
        }

        // Returns one more than the highest annotation order in the list, or 0 if every order is
        // negative. It is recomputed on each call, so each newly numbered sheet raises the next
        // value. Example: orders 0, 2, -1, -1 give the first -1 the value 3 and the second the
        // value 4.
        int GetNextId()
        {
            int maxSchOrder = 0;
            foreach ((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) in newSheetList)
            {
                if (options.GetAnnotationOrder() >= maxSchOrder)
                {
                    maxSchOrder = options.GetAnnotationOrder() + 1;
                }
            }
            return maxSchOrder;
        }


        // Always sorted in number order of Sch Annotation in the Project.
        // Unknown (-1) annotation get forced in at the end of list.

        if (project.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Document)
        {
            ProcessSheet(document);
        }
        else if (project.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectHarness)
        {
            // A wiring diagram passed in is annotated alone. Otherwise every layout drawing in the
            // project is collected, and a null or differently typed document just triggers that
            // fallback.
            if (!ProcessHarnessDoc(document, RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram))
            {
                // Do all Layout Drawings.
                for (int i = 0, endIndex = project.DM_LogicalDocumentCount(); i < endIndex; ++i)
                {
                    ProcessHarnessDoc(project.DM_LogicalDocuments(i), RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing);
                }
            }
        }
        else
        {
            // Normal way of doing it.
            for (int i = 0, endIndex = project.DM_LogicalDocumentCount(); i < endIndex; ++i)
            {
                ProcessSheet(project.DM_LogicalDocuments(i));
            }
        }


        // Deal with the always newly added annotation order of -1

        foreach ((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) in newSheetList)
        {
            // Orders below zero are replaced in list order, which at this point is project
            // document order. Sheets without an order therefore land after every numbered sheet.
            if (options.GetAnnotationOrder() < 0)
            {
                options.SetAnnotationOrder(GetNextId());
            }
        }


        // Sort the list in Annotation order

        Annotate_OrderSheetList(newSheetList);
        return newSheetList;
    }

    //---------------------------------------------------------------------------------------------
    // OldDesignator gets modified after annotation, but we want to know what it was originally.
    // This is so we know which ones to reset. Also creates the current new part IDs.

    // ..........................................................................................
    public static void Annotate_UpdateAllFromOriginal(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList)
    {
        // Walks every sheet, annotatable or not, so every object starts with Old equal to New
        // equal to its current logical designator and part ID. The counts and ECO measure changes
        // from this baseline.
        IterateAnnotationObjects(sheetList,
                                 delegate (RT_Workspace.IDDMAnnotationObject annotationObject,
                                           (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo)
                                 {
                                     annotationObject.SetOldDesignator(annotationObject.GetLogicalDesignator());
                                     annotationObject.SetNewDesignator(annotationObject.GetLogicalDesignator());
                                     annotationObject.SetOldPartId(annotationObject.GetPartId());
                                     annotationObject.SetNewPartId(annotationObject.GetPartId());
                                 },
                                 false);
    }

    // ..........................................................................................
    public static void Annotate_DoResetDesignators(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList, RT_Workspace.IProject project)
    {
        // Moves the previous step's results into Old before resetting, so Old describes the state
        // just before this reset. The same preparation precedes the duplicate reset and the
        // annotate step.
        Annotate_UpdateOldFromNew(project, sheetList);
        var annotatorSheetList = CreateSheetList(sheetList);
        // Uses the project's annotation options object as returned, with board-level annotation
        // off. The annotator is built fresh for this single call.
        CreateAnnotator(project, GetAnnotateOptions(project), annotatorSheetList, false).ResetDesignators();
    }

    // ..........................................................................................
    public static void Annotate_DoResetDuplicate(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList, RT_Workspace.IProject project)
    {
        // The duplicate reset runs on a newly created options object filled through CopyFrom from
        // the project's options, instead of passing the project's instance directly as the other
        // two steps do.
        var annotateOptions = DataModelObjectFactory.Instance.CreateAnnotateOptions();
        annotateOptions.CopyFrom((WS_Interfaces.IWSM_AnnotateOptions)GetAnnotateOptions(project));

        Annotate_UpdateOldFromNew(project, sheetList);
        var annotatorSheetList = CreateSheetList(sheetList);
        // The data-model options object is cast back to the annotation interface the factory
        // expects.
        CreateAnnotator(project, (RT_Annotation.IAnnotateOptions)annotateOptions, annotatorSheetList, false).ResetInvalid();
    }

    // ..........................................................................................
    public static void Annotate_DoAnnotate(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList, RT_Workspace.IProject project)
    {
        // Annotation runs over the ordered sheet list, so sheet order decides which sheets are
        // handled first.
        Annotate_UpdateOldFromNew(project, sheetList);
        var annotatorSheetList = CreateSheetList(sheetList);
        CreateAnnotator(project, GetAnnotateOptions(project), annotatorSheetList, false).AnnotateParts();
    }

    // ..........................................................................................
    public static bool Annotate_CreateECO(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList, RT_Workspace.IProject project, bool showDialog)
    {
        // Builds, checks and optionally applies the designator change order. Returns true only
        // when the change manager reports that it performed an action, so declined, failed or
        // empty runs return false.
        bool returnResult = false;
        int validChanges = 0;
        int failedChanges = 0;
        // Continuous compilation for the project stays suspended until the using block ends,
        // including on early exits and exceptions.
        using (new EDP.ContinuousCompilationSuspendGuard(project.DM_ProjectFullPath(), true))
        {
            // Its count is not used here.
            Annotate_CountChangesFromPrevious(sheetList);
            // The gate counts differences on every sheet and ignores scope. The modifications
            // below are built only for in-scope objects on annotatable sheets, so this count can
            // be positive while no modification gets created. That case then ends in the "none
            // were applied" message.
            if (Annotate_CountChangesFromOriginal(sheetList) > 0)
            {
                var changeService = IoCProvider.Resolve<Changes.Interfaces.IChangeService>();
                var changeManager = changeService.CreateChangeManager(project, project, null, false);

                // Captured by ProcessAnnotationObject and reassigned per object in the switch. It
                // starts as the component-designator kind.
                RT_Workspace.TModificationKind modificationKind = RT_Workspace.TModificationKind.eModification_ChangeComponentDesignator;

                void ProcessAnnotationObject(RT_Workspace.IDDMAnnotationObject annotationObject,
                                             (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo)
                {
                    // Objects outside the document's annotation scope (for example, objects that
                    // are not selected under OnlySelected) never produce a modification, even if
                    // their New values differ.
                    if (!AnnotationUtils.IsAnnotationObjectInScope(project, annotationObject, sheetInfo.options))
                    {
                        return;
                    }

                    // Only objects whose current designator or part ID differs from the New value
                    // become modifications. The same object is passed as both the source and the
                    // target of the change.
                    if (!string.Equals(annotationObject.GetLogicalDesignator(), annotationObject.GetNewDesignator())
                        || annotationObject.GetPartId() != annotationObject.GetNewPartId())
                    {
                        // Because we are only updating designators and PartID's
                        // at the moment, it is easier to determine modification kind here.

                        switch (annotationObject.DM_ObjectKind())
                        {
                            // Splices and inline splices share one modification kind. Nets map to
                            // net-name changes and pins to pin-name changes.
                            case RT_Workspace.TWorkspaceObjectId.eIdPin:
                                modificationKind = RT_Workspace.TModificationKind.eModification_ChangePinName;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdPart:
                                modificationKind = RT_Workspace.TModificationKind.eModification_ChangeComponentDesignator;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdNet:
                                modificationKind = RT_Workspace.TModificationKind.eModification_ChangeNetName;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdCable:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessCable;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdSplice:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessSplice;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdInlineSplice:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessSplice;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdShield:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessShield;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdTwist:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessTwist;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eObjectKind_SchHarnessLayoutCovering:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessLayoutCovering;
                                break;
                            case RT_Workspace.TWorkspaceObjectId.eIdNoConnect:
                                modificationKind = RT_Workspace.TModificationKind.eModification_AnnotateHarnessNoConnect;
                                break;
                        }

                        changeManager.CreateECO_ChangeObject(sheetInfo.sheet, modificationKind, annotationObject, annotationObject);
                    }
                }


                void ProcessChanges(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList1)
                {
                    // true restricts the walk to sheets with annotation enabled that are not
                    // device sheets.
                    IterateAnnotationObjects(sheetList1, ProcessAnnotationObject, true);
                }


                // Re-counts from zero on each call. A modification that passes the support check
                // is then validated and marked passed or failed. A modification that fails the
                // support check gets no status and is counted in neither total.
                void UpdateValidity()
                {
                    validChanges = 0;
                    failedChanges = 0;
                    int count = changeManager.GetModificationCount();
                    for (int i = 0, endIndex = count; i < endIndex; ++i)
                    {
                        RT_Workspace.IModification modification = changeManager.GetModification(i);
                        if (modification.ECO_Action(RT_Workspace.TECO_Mode.eECO_CheckSupportForAction))
                        {
                            if (modification.ECO_Action(RT_Workspace.TECO_Mode.eECO_ValidateAction))
                            {
                                ++validChanges;
                                modification.SetStatus(RT_Workspace.TModificationStatus.eStatusPassedVerification);
                            }
                            else
                            {
                                ++failedChanges;
                                modification.SetStatus(RT_Workspace.TModificationStatus.eStatusFailedVerification);
                            }
                        }
                    }
                }

                ProcessChanges(sheetList);
                // With showDialog, the user reviews and applies the changes in the change
                // manager's own dialog and no validation runs here.
                if (showDialog)
                {
                    changeManager.DoEditProperties();
                }
                else
                {
                    UpdateValidity();
                    // Any failed validation shows the error and then opens the dialog, so nothing
                    // is applied silently when part of the set is invalid.
                    if (failedChanges != 0)
                    {
                        DXP.Utils.ShowError("Failed To Apply Designator Changes\r\r" + failedChanges + " Changes could not be applied", "");
                        changeManager.DoEditProperties();
                    }
                    else if (validChanges == 0)
                    {
                        DXP.Utils.ShowInfo("Some designators require an update, but none were applied.\r" +
                                                "\rPlease update your annotation settings in Project Options > ECO Generation.", "");
                    }
                    else if (DXP.Utils.ConfirmNoYesWithCaption("Confirm Designator Changes", "There are " + validChanges + " Designators Requiring Update"
                                                       + "\r\rProceed With Changes ?"))
                    {
                        // Actions are performed only after the user confirms. Answering No leaves
                        // the project untouched and returns false.
                        changeManager.PerformActions();
                    }
                }
                // Read after every path, so this also reflects actions the user applied from the
                // dialog.
                returnResult = changeManager.HasPerformedAction();
            }
            else
            {
                // No differences at all: the wording of the message depends only on whether the
                // caller asked for the dialog.
                returnResult = false;
                if (showDialog)
                {
                    DXP.Utils.ShowInfo("No changes were made to Project : " + project.DM_ProjectFileName(), "");
                }
                else
                {
                    DXP.Utils.ShowInfo("No Designator changes are required in Project\r\r" + project.DM_ProjectFileName(), "");
                }
            }
        }

        return returnResult;
    }

    // ..........................................................................................
    public static void Annotate_OrderSheetList(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> aSheetList)
    {
        // List.Sort is not stable. SheetOrderCompare therefore breaks ties itself, by file name.
        aSheetList.Sort(SheetOrderCompare);
    }

    //---------------------------------------------------------------------------------------------
    public static (RT_Workspace.IDocument doc, RT_Annotation.IDocumentAnnotationOptions ao) CreateSheetInfo(RT_Workspace.IDocument aDocument)
    {

        // The element names doc and ao differ from the sheet and options names used elsewhere, but
        // tuple conversion works by position, so the result fits straight into the sheet lists.
        return (aDocument, aDocument.DM_AnnotationOptions());
    }

    //---------------------------------------------------------------------------------------------
    public delegate void TAnnotationObjectIteratorProc(RT_Workspace.IDDMAnnotationObject annotationObject,
        (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo);

    //---------------------------------------------------------------------------------------------
    public enum TResetAction
    {
        /// <summary>
        /// None skips the reset, All resets every designator, and Duplicate runs the annotator's
        /// ResetInvalid pass.
        /// </summary>
        eResetAction_None = 0,
        eResetAction_All = 1,
        eResetAction_Duplicate = 2,
    }

    // ..........................................................................................
    public static void IterateAnnotationObjects(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList,
                                         TAnnotationObjectIteratorProc proc, bool onlyAnnotatableSheets)
    {
        // Part annotation objects are visited on every sheet, whatever its kind. Entries that are
        // not IDDMAnnotationObject are skipped without any error.
        void ProcessParts((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            for (int i = 0, endIndex = sheetInfo1.sheet.DM_PartAnnotateCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = sheetInfo1.sheet.DM_PartsAnnotate(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        // Nets serve as the wire objects. This helper has no IHarnessDocument check because
        // DM_Nets lives on the plain document interface.
        void ProcessHarnessWires((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            for (int i = 0, endIndex = sheetInfo1.sheet.DM_NetCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = sheetInfo1.sheet.DM_Nets(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessCables((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            // Each harness helper returns without calling proc when the sheet does not expose
            // IHarnessDocument, even when its kind string says harness.
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }
            for (int i = 0, endIndex = harnessDocument.DM_CableCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_Cables(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessSplices((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_SpliceCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_Splices(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessInlineSplices((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_InlineSpliceCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_InlineSplices(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessNoConnects((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_NoConnectCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_NoConnects(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessConnectionPoints((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_ConnectionPointCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_ConnectionPoints(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessLayoutLabels((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_LayoutLabelCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_LayoutLabels(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessShields((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_ShieldCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_Shields(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessTwists((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_TwistCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_Twists(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        void ProcessHarnessLayoutCoverings((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo1)
        {
            if (sheetInfo1.sheet is not RT_Workspace.IHarnessDocument harnessDocument)
            {
                return;
            }

            for (int i = 0, endIndex = harnessDocument.DM_LayoutCoveringCount(); i < endIndex; ++i)
            {
                RT_Workspace.IDDMAnnotationObject annotationObject = harnessDocument.DM_LayoutCoverings(i) as RT_Workspace.IDDMAnnotationObject;
                if (annotationObject != null)
                {
                    proc.Invoke(annotationObject, sheetInfo1);
                }
            }
        }

        // The per-sheet visiting order is parts first, then the harness collections for that kind.
        // A sheet whose kind matches neither harness string yields only its parts.
        foreach ((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) in sheetList)
        {
            // When the flag is set, sheets with annotation disabled and device sheets are skipped
            // whole, so none of their objects are visited.
            if (onlyAnnotatableSheets && !IsSheetAnnotatable(sheet, options))
            {
                continue;
            }

            ProcessParts((sheet, options));

            string docKind = sheet.DM_DocumentKind();
            // The kind check uses SameText. A wiring diagram visits wires, cables, splices, inline
            // splices, no-connects, shields and twists, but not connection points, labels or
            // coverings.
            if (DXP.StringUtils.SameText(docKind, "HarnessWiringDiagram"))
            {
                ProcessHarnessWires((sheet, options));
                ProcessHarnessCables((sheet, options));
                ProcessHarnessSplices((sheet, options));
                ProcessHarnessInlineSplices((sheet, options));
                ProcessHarnessNoConnects((sheet, options));
                ProcessHarnessShields((sheet, options));
                ProcessHarnessTwists((sheet, options));
            }

            // A layout drawing visits wires, connection points, layout labels and coverings.
            // Connection points and labels have no case in the ECO switch.
            if (DXP.StringUtils.SameText(docKind, "HarnessLayoutDrawing"))
            {
                ProcessHarnessWires((sheet, options));
                ProcessHarnessConnectionPoints((sheet, options));
                ProcessHarnessLayoutLabels((sheet, options));
                ProcessHarnessLayoutCoverings((sheet, options));
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    //Update OldDesignator, OldPartID to be whatever they were after last annotations and ECO.
    //This is so that we can establish Modified designators and create the appropriate ECO.

    // ..........................................................................................
    public static void Annotate_UpdateOldFromNew(RT_Workspace.IProject project, List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList)
    {
        // Copies New into Old only for in-scope objects on annotatable sheets. Out-of-scope
        // objects keep the Old value from the previous step, so a later annotator call sees where
        // they stood before.
        IterateAnnotationObjects(sheetList,
                                 delegate (RT_Workspace.IDDMAnnotationObject annotationObject,
                                           (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo)
                                 {
                                     if (IsAnnotationObjectInScope(project, annotationObject, sheetInfo.options))
                                     {
                                         annotationObject.SetOldDesignator(annotationObject.GetNewDesignator());
                                         annotationObject.SetOldPartId(annotationObject.GetNewPartId());
                                     }
                                 },
                                 true);
    }

    //------------------------------------------------------------------------------------------------
    // Takes a managed class sheet list and converts it into annotation core list.

    // ..........................................................................................
    public static RT_Annotation.ISheetList CreateSheetList(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList)
    {
        // The factory must be loaded before use. This call loads it on first use and returns
        // immediately after that.
        InitAnnotatorFactory();
        RT_Annotation.ISheetList returnSheetList = annotatorFactory.CreateSheetList();
        foreach ((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) in sheetList)
        {
            // The annotation options travel with each sheet, in the order of the managed list.
            returnSheetList.Add(sheet, options);
        }
        return returnSheetList;
    }

    // ..........................................................................................
    public static RT_Annotation.IAnnotator CreateAnnotator(RT_Workspace.IProject project, RT_Annotation.IAnnotateOptions annotateOptions, RT_Annotation.ISheetList sheetList, bool boardLevelAnnotation)
    {
        InitAnnotatorFactory();
        // The shared DmObjectHelper is handed to every annotator the factory creates.
        return annotatorFactory.CreateAnnotator(project, annotateOptions, sheetList, DMObjectHelper.DmObjectHelper, boardLevelAnnotation);
    }

    //------------------------------------------------------------------------------
    // Returns the project's Annotation Options.
    // One place of reference to get annotation options; because we might need to enhance this one day.

    // ..........................................................................................
    public static RT_Annotation.IAnnotateOptions GetAnnotateOptions(RT_Workspace.IProject aProject)
    {
        // Every step fetches the options again through this method instead of caching them, so
        // changes to the project's options between steps are picked up.
        return aProject.DM_GetAnnotationOptions();
    }

    //------------------------------------------------------------------------------
    public static bool IsAnnotationObjectInScope(RT_Workspace.IProject aProject,
                                                   RT_Workspace.IDDMAnnotationObject aAnnotationObject,
                                                   RT_Annotation.IDocumentAnnotationOptions aDocAnnotationOptions)
    {
        // A null object, null options or a scope value outside the three handled cases all count
        // as out of scope.
        if (aAnnotationObject != null
            && aDocAnnotationOptions != null)
        {
            switch (aDocAnnotationOptions.GetAnnotationScope())
            {
                case RT_Workspace.TDocAnnotationScope.eDocAnnotationScope_All:
                    return true;

                case RT_Workspace.TDocAnnotationScope.eDocAnnotationScope_IgnoreSelected:
                    // Selection is resolved per object through its schematic handle, so objects
                    // without a handle count as unselected. IgnoreSelected then includes them and
                    // OnlySelected excludes them.
                    return !IsAnnotationObjectSelected(aProject, aAnnotationObject);

                case RT_Workspace.TDocAnnotationScope.eDocAnnotationScope_OnlySelected:
                    return IsAnnotationObjectSelected(aProject, aAnnotationObject);
            }
        }
        return false;
    }

    //---------------------------------------------------------------------------------------------
    public static int Annotate_CountChangesFromPrevious(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList)
    {
        // Counts objects on every sheet whose Old and New values differ, meaning what the last
        // step changed. String equality is ordinal and case-sensitive.
        int changes = 0;
        IterateAnnotationObjects(sheetList,
                                 delegate (RT_Workspace.IDDMAnnotationObject annotationObject,
                                           (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo)
                                 {
                                     if (!string.Equals(annotationObject.GetOldDesignator(), annotationObject.GetNewDesignator())
                                         || annotationObject.GetOldPartId() != annotationObject.GetNewPartId())
                                     {
                                         ++changes;
                                     }
                                 },
                                 false);

        return changes;
    }

    // ..........................................................................................
    public static int Annotate_CountChangesFromOriginal(List<(RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options)> sheetList)
    {
        // Counts objects on every sheet whose current logical designator or part ID differs from
        // the New value. Annotate_CreateECO uses this to decide whether any change order is
        // needed.
        int changes = 0;
        IterateAnnotationObjects(sheetList,
                                 delegate (RT_Workspace.IDDMAnnotationObject annotationObject,
                                           (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) sheetInfo)
                                 {
                                     if (!string.Equals(annotationObject.GetLogicalDesignator(), annotationObject.GetNewDesignator())
                                         || annotationObject.GetPartId() != annotationObject.GetNewPartId())
                                     {
                                         ++changes;
                                     }
                                 },
                                 false);

        return changes;
    }

    // ..........................................................................................
    private static int SheetOrderCompare((RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) item1,
                               (RT_Workspace.IDocument sheet, RT_Annotation.IDocumentAnnotationOptions options) item2)
    {
        // Sort them numerically to start with

        if (item1.options.GetAnnotationOrder() > item2.options.GetAnnotationOrder())
        {
            return 1;
        }
        else if (item2.options.GetAnnotationOrder() > item1.options.GetAnnotationOrder())
        {
            return -1;
        }
        else
        {
            // Sort them alphabetically just to be safe
            return DXP.StringUtils.CompareText(item1.sheet.DM_FileName(), item2.sheet.DM_FileName());
        }
    }

    // ..........................................................................................
    public static bool IsSheetAnnotatable(RT_Workspace.IDocument aSheet, RT_Annotation.IDocumentAnnotationOptions annotationOptions)
    {
        // Both conditions are needed: annotation must be enabled in the document's options, and
        // the document must not be a device sheet.
        return annotationOptions.GetAnnotationEnabled() && !DMObjectHelper.IsDeviceSheet(aSheet);
    }

    // ..........................................................................................
    // Load the annotation interface
    static object loadLock = new object();
    /// <summary>
    /// Loaded once from the system special folder and then reused. loadLock ensures that concurrent
    /// first calls create only one factory.
    /// </summary>
    static RT_Annotation.IAnnotatorFactory annotatorFactory = null;
    static void InitAnnotatorFactory()
    {
        lock (loadLock)
        {
            // Returns early once loaded. If the created instance does not implement the factory
            // interface, the field stays null and the next call loads again.
            if (annotatorFactory != null)
            {
                return;
            }

            // Assembly.LoadFrom throws if the file is missing. The type is looked up by its full
            // name and created through its parameterless constructor.
            Assembly annotationAssembly = Assembly.LoadFrom(System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.Sch.Annotation.dll"));
            Type factoryType = annotationAssembly.GetType("Melnotro.Sch.Annotation.AnnotatorFactory");
            annotatorFactory = Activator.CreateInstance(factoryType) as RT_Annotation.IAnnotatorFactory;
        }
    }

    public static bool IsAnnotationObjectSelected(RT_Workspace.IProject aProject, RT_Workspace.IDDMAnnotationObject aAnnotationObject)
    {
        // An empty handle, a handle the data model cannot resolve, or an object that is not a
        // schematic graphical object all count as not selected.
        if (!string.IsNullOrEmpty(aAnnotationObject.GetSchHandle())
            && aProject.DM_DataModel().SupportsInterface(aAnnotationObject.GetSchHandle(), out object schObject)
            && schObject is Rt_Schematic.ISch_GraphicalObject graphicalObject)
        {
            return graphicalObject.GetState_Selection();
        }
        return false;
    }

    /// <summary>
    /// Shares the same lazily loaded factory and passes a new CrossProbeHelperProxy on each call.
    /// </summary>
    public static RT_Annotation.IPhysicalAnnotator CreatePhysicalAnnotator()
    {
        InitAnnotatorFactory();
        return annotatorFactory.CreatePhysicalAnnotator(DMObjectHelper.DmObjectHelper, new CrossProbeHelperProxy());
    }
}
