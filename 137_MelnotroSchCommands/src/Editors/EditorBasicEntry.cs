/*
 * Edits schematic entry objects in three ways. When an entry is replicated into a container, its
 * harness type is cleared if the project owning its document is known and is not a signal harness
 * project. Moving, relocating and property edits all go through one roll-over routine that runs a
 * graphical location-edit command and reports its exit state, either at once in modal mode or
 * later from a process-completed callback. Text is edited in place on a temporary hidden label
 * whose text is copied back to the entry's name; the label is always removed afterward.
 */
using System.Threading.Tasks;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Dxp.Classes.Workspace.Documents;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.Logging;
using Melnotro.Sch.Commands.Cmd;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Parameters;
using Melnotro.Sch.DataModel.Sid;
using SCHInterfaces;
using System;
using System.Collections.Immutable;
using Melnotro.Dxp.Classes.Workspace;
using Melnotro.Dxp.Classes.Workspace.Projects;
using Melnotro.Dxp.Documents;
using Melnotro.Edp;
using Melnotro.Sch.Commands.Selectors;
using Melnotro.Sch.DataModel.Elec;
using Melnotro.Sch.DataModel.EngineObjects.DrataTia;
using Melnotro.Sch.DataModel.PublicConstraints;
using Rt.Graphics;
using Rt.ItemHierarchy;
using Rt.Platform.Files;
using Rt_Schematic;
using static Wires.HarnessExt;

namespace Melnotro.Sch.Commands.Editors
{
    /// <summary>
    /// The basic editor for the BasicEntry objects.
    /// </summary>
    public class EditorBasicEntry : EditorGraphicalObject
    {
        protected override IGraphicalObject RegisterReplicateInContainer(ISCH_GraphicalViewInterface view, ISchDocument schDocument, IGraphicalObject globalObject, IGraphicalObject container)
        {
            // The base class creates the replicated object; the rest of this method only adjusts
            // its harness type.
            var newGraphicalObject = base.RegisterReplicateInContainer(view, schDocument, globalObject, container);
            var workspace = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>();
            // With no workspace, or when the document's path is not found in it, the new object is
            // returned unchanged.
            if (workspace == null)
                return newGraphicalObject;
            var schDocumentFromWorkspace = workspace.DM_GetDocumentFromPath(schDocument.GetState_DocumentName());
            if (schDocumentFromWorkspace == null)
                return newGraphicalObject;
            var documentProject = schDocumentFromWorkspace.DM_Project();
            // A document with no project keeps its harness type, and objects that are not harness
            // type holders are skipped by the conditional cast.
            if (documentProject != null && !(documentProject is RT_Workspace.ISignalHarnessProject))
                (newGraphicalObject as IHarnessTypeHolder)?.SetState_HarnessType(string.Empty);
            return newGraphicalObject;
        }

        protected override async Task<TRollOverExitState> MoveObjectRollOverAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, bool useOwnerContainer)
        {
            var basicEntry = graphicalObject as IBasicEntry;
            // Objects that are not entries give the default exit state rather than an error.
            if (basicEntry == null)
                return default(TRollOverExitState);

            // The command is wrapped so that the reference-counted holder below controls when it
            // is released.
            var cmdSafe = new ComWrapperExt<IProcessGraphicallyEditLocationWithinContainerCmd>((IProcessGraphicallyEditLocationWithinContainerCmd)ProcessFactory.GetProcessGraphicallyEditBasicEntryLocationCmd(view, basicEntry, useOwnerContainer),
                ProcessFactory, false);

            using (var refCountedCmd = new RefCountedDisposable<ComWrapperExt<IProcessGraphicallyEditLocationWithinContainerCmd>>(cmdSafe))
            {
                var runResult = await RunInteractiveProcessAsync(refCountedCmd.Value.Value, view, false);

                // The extra reference is released by the inner using, either here or in the
                // callback, while the outer using releases its own. This keeps the command alive
                // until its exit state is read, even after this method has returned in non-modal
                // mode.
                refCountedCmd.AddReference();
                if (ModalMode)
                {
                    using (refCountedCmd)
                    {
                        RollOverExitState = refCountedCmd.Value.Value.GetExitState();
                        // A successful run ending in ESuccess is raised to ESuccess_AcceptObject;
                        // any other state is passed through unchanged.
                        if (runResult && RollOverExitState == TRollOverExitState.ESuccess)
                            RollOverExitState = TRollOverExitState.ESuccess_AcceptObject;
                    }
                }
                else
                {
                    InteractiveEventActions eventAsyncActions = new InteractiveEventActions(
                                        () =>
                                        {
                                            using (refCountedCmd)
                                            {
                                                RollOverExitState = refCountedCmd.Value.Value.GetExitState();
                                                if (runResult && RollOverExitState == TRollOverExitState.ESuccess)
                                                    RollOverExitState = TRollOverExitState.ESuccess_AcceptObject;
                                            }
                                        });

                    // In non-modal mode the real exit state is set only when the process
                    // completes, so until then callers receive ESuccess_Async.
                    view.ObjectEditor().RegisterCallback(TInteractiveEvent.IE_ProcessCompleted, eventAsyncActions);
                    RollOverExitState = TRollOverExitState.ESuccess_Async;
                }
                return RollOverExitState;
            }
        }

        protected override Task<ChooseObjectByRollOverResult> ChooseContainerByRollOverAsync(IGraphicalObject graphicalObject, ISchDocument document, ISCH_GraphicalViewInterface view, string parameters)
        {
            var objSet = SchDataConsts.EntryContainerObjectSet;
            // Only objects in the entry-container set can be chosen, and the prompt asks for a
            // sheet symbol.
            return ChooseGrafObjectByRollOverAsync(document, objSet, "Choose sheet symbol...", graphicalObject, ModalMode);
        }

        protected override async Task<ChooseObjectByRollOverResult> EditObjectLocationRollOverAsync(IGraphicalObject graphicalObject, ISchDocument document, ISCH_GraphicalViewInterface view, bool useOwnerContainer, IGraphicalObject initialContainer)
        {
            // A location edit is the same move with the owner container, and it reports the
            // initial container as the one chosen.
            TRollOverExitState rollOverExitState = await MoveObjectRollOverAsync(graphicalObject, view, true);
            return new ChooseObjectByRollOverResult { RollOverExitState = rollOverExitState, ChosenObject = initialContainer };
        }

        protected override async Task<ChooseObjectByRollOverResult> EditObjectPropertyRollOverAsync(IGraphicalObject graphicalObject, ISchDocument document, ISCH_GraphicalViewInterface view,
            rt_basic.TLocation location, bool useOwnerContainer, IGraphicalObject initialContainer)
        {
            // A property edit runs the same move as a location edit and returns the initial
            // container.
            TRollOverExitState rollOverExitState = await MoveObjectRollOverAsync(graphicalObject, view, true);
            return new ChooseObjectByRollOverResult { RollOverExitState = rollOverExitState, ChosenObject = initialContainer };

        }

        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
        {
            return CanEditTextInPlaceBase(graphicalObject);
        }

        protected override async Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var basicEntry = graphicalObject as IBasicEntry;
            if (basicEntry == null)
                return false;
            var doc = basicEntry.GetOwnerDocumentExt();
            if (doc == null)
                return false;

            // A temporary label is the target of the in-place edit; it is added to the document so
            // the edit command can act on it.
            var labelIntf = (ILabel)ObjectsFactory.Instance.CreateObjectById(TObjectId.eLabel, TExtendedObjectId.Undefined);
            doc.AddContainedObject(labelIntf);
            labelIntf.SetState_FontId(view.GetState_HorizontalSysFontId());
            labelIntf.SetState_Color(basicEntry.GetState_TextColor());
            labelIntf.SetState_Text(GetInitialObjectText(basicEntry));

            // Vertical entries put the label at the entry's location. Horizontal entries use the
            // top of the bounding box, with X at its left edge on the left side and otherwise at
            // left plus symbol width; for example left 100 and width 40 on the right side gives X
            // 140.
            if (basicEntry.IsVertical())
                labelIntf.SetState_Location(basicEntry.GetState_Location());
            else
            {
                var basicEntryRect = basicEntry.GetState_OwnBoundingRectangle();
                var location = new rt_basic.TLocation
                {
                    Y = basicEntryRect.Top,
                    X = basicEntry.GetState_Side() == TLeftRightSide.eLeft ? basicEntryRect.Left : (basicEntryRect.Left + basicEntry.GetState_SymbolWidth())
                };
                labelIntf.SetState_Location(location);
            }

            // Both objects are hidden, so during the edit only the editing process shows the text.
            Utils.HideObject(labelIntf);
            Utils.HideObject(basicEntry);
            var cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditCmd(view, labelIntf);
            var bRes = false;
            try
            {

                // The entry's name is changed only when the modal edit is accepted; a cancelled
                // edit leaves it as it was.
                if (await RunModalInteractiveProcessAsync(cmd, view, true))
                {
                    bRes = true;
                    SetEditedObjectText(basicEntry, labelIntf.GetState_Text());
                    view.Redraw();
                }
            }
            finally
            {
                // These steps run even if the edit fails or throws. The label is removed and
                // deleted from the views, and the entry is shown again.
                doc.RemoveContainedObject(labelIntf);
                doc.GetState_ViewNotifier().Notify_DeleteGrafObject(labelIntf);
                Utils.ShowObject(basicEntry);
            }
            return bRes;
        }

        /// <summary>
        /// Subclasses can override this pair to edit some other text than the name; a null entry
        /// yields empty text, and a null entry passed to the setter is ignored.
        /// </summary>
        protected virtual string GetInitialObjectText(IBasicEntry entry)
        {
            if (entry == null)
                return string.Empty;
            return entry.GetState_Name();
        }
        protected virtual void SetEditedObjectText(IBasicEntry entry, string newText)
        {
            entry?.SetState_Name(newText);
        }

    }

}
