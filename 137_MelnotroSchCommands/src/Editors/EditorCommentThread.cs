/*
 * Lets the user relocate a comment thread's marker or popup in a schematic view and writes the new
 * position back to the comment service. A click strictly inside the marker rectangle, or on the
 * small handle at the corner, selects the edit mode and the cursor's start point. The thread is
 * fetched by project GUID and thread id, then cloned. A temporary schematic comment-thread object
 * sits in the document only while the modal location process runs. Only a confirmed choice updates
 * the service; a cancelled context-menu edit repositions the popup instead.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using Rt_Schematic;
using System.Threading.Tasks;
using Melnotro.Edp.Classes;
using RT_Workspace;
using DXP;
using Rt_Comments.Interfaces;
using SCHInterfaces;
using Workspace = Melnotro.Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorCommentThread : EditorGraphicalObject
    {
        private async Task<bool> ChooseLocationAsync(
          ISCH_GraphicalViewInterface view,
          ICommentThreadGraphical commentThread,
          SCHInterfaces.ICommentThread schCommentThread,
          TEditMode mode)
        {
            CommentThreadPlacer placer = new CommentThreadPlacer(view, commentThread, schCommentThread);
            // The status bar is pushed here and popped in finally, so a failing or cancelled
            // process still restores it.
            this.StatusBarPushStatus();
            bool chosen;
            try
            {
                ICmd chooseCommentLocationProcessCmd = this.ProcessFactory.GetChooseCommentLocationProcessCmd(view, (ICommentThreadPlacer)placer, mode);
                chosen = await this.RunModalInteractiveProcessAsync(chooseCommentLocationProcessCmd, view);
            }
            finally
            {
                this.StatusBarPopStatus();
            }
            return chosen;
        }

        private async Task<bool> EditPointAsync(
          ISCH_GraphicalViewInterface view,
          string threadId,
          TEditMode mode)
        {
            ISchDocument iData = ((ISCH_DocumentInterface)view.GetOwnerDocument()).GetIData();
            IProject project = (iData as ISch_Document).GetProject();
            if (project == null)
                return false;
            string id = null;
            // The managed project GUID takes priority over the offline one; with neither, there is
            // no thread to look up and the edit fails.
            if (!string.IsNullOrEmpty(project.DM_ManagedProjectGUID()))
                id = project.DM_ManagedProjectGUID();
            else if (!string.IsNullOrEmpty(project.DM_OfflineProjectGUID()))
                id = project.DM_OfflineProjectGUID();
            if (string.IsNullOrEmpty(id))
                return false;
            ICommentService commentService = EDP.Utils.GetCommentService();
            Rt_Comments.Interfaces.ICommentThread serviceThread = commentService.GetCommentThread(id, threadId);
            if (serviceThread == null)
                return false;
            // The placer edits this clone, which is sent to UpdateCommentThread only after a
            // confirmed choice.
            ICommentThreadGraphical commentThread = (ICommentThreadGraphical)serviceThread.Clone();
            SCHInterfaces.ICommentThread schCommentThread = (SCHInterfaces.ICommentThread)global::Melnotro.Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.CreateObjectById(TObjectId.eCommentThread);
            // A temporary object in edit display mode is added to the document and announced to
            // the view for the duration of the choice.
            schCommentThread.SetDisplayMode(TCommentThreadDisplayMode.TCommentThreadDisplayMode_Edit);
            iData.AddContainedObject((IBasicContainer)schCommentThread);
            iData.GetState_ViewNotifier().Notify_AddGrafObject((IGraphicalObject)schCommentThread);
            bool chosen;
            try
            {
                chosen = await this.ChooseLocationAsync(view, commentThread, schCommentThread, mode);
            }
            finally
            {
                // Removal and the delete notification run in finally, so the temporary object
                // leaves the document even if the process throws.
                iData.RemoveContainedObject((IBasicContainer)schCommentThread);
                iData.GetState_ViewNotifier().Notify_DeleteGrafObject((IGraphicalObject)schCommentThread);
            }
            if (chosen)
            {
                commentService.UpdateCommentThread((Rt_Comments.Interfaces.ICommentThread)commentThread);
                return true;
            }
            if (mode == TEditMode.TEditMode_EditFromContextMenu)
                CommentUtils.UpdateCommentThreadPopupPosition(threadId, view);
            return false;
        }

        protected override async Task<bool> EditObjectPropertyAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view,
          rt_basic.TLocation location)
        {
            if (!(graphicalObject is SCHInterfaces.ICommentThread commentThread))
                return false;
            TCoordRect commentThreadMarkerRect = CommentUtils.GetCommentThreadMarkerRect(commentThread, view);
            // The marker test runs first, so a point that counts for both the marker and the
            // handle is treated as a marker click.
            if (GeometryUtils.LocationStrictlyInsideRect(location, commentThreadMarkerRect))
            {
                view.SetState_PhysicalCursorXY(commentThread.GetState_Location().X, commentThread.GetState_Location().Y);
                return await this.EditPointAsync(view, commentThread.GetThreadId(), TEditMode.TEditMode_EditFromContextMenu);
            }
            if (view.IsPointOnSmallHandle(commentThread.GetCorner().X, commentThread.GetCorner().Y, location))
            {
                view.SetState_PhysicalCursorXY(commentThread.GetCorner().X, commentThread.GetCorner().Y);
                return await this.EditPointAsync(view, commentThread.GetThreadId(), TEditMode.TEditMode_PopupOpen);
            }
            return false;
        }
    }
}
