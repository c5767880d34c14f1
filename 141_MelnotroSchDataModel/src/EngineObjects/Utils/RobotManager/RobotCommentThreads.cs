/*
 * Keeps comment threads in step with the schematic objects they are attached to. After an
 * end-modify event, it walks from the edited object to its document and project, asks the comment
 * service for that document's threads, and refreshes every graphical thread that points at the
 * object. Each lookup along the way ends the update quietly if it yields nothing.
 */
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.Utils;
using Aom_V2;
using Rt_Comments.Classes;
using Rt_Comments.Interfaces;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
    public class RobotCommentThreads : Robot
    {
        public RobotCommentThreads() : base(CommentThreadsRobotPriority, "CommentThreadsRobot")
        {
        }

        public override void OnEndModify(ref ISchEvent schEvent)
        {
            UpdateDependentComments(schEvent);
        }

        private static void UpdateDependentComments(ISchEvent schEvent)
        {
            // The event's source is tested for IGraphicalObject; sources of any other kind end the
            // update here.
            if (schEvent.GetSource() is not IGraphicalObject commentedObject)
            {
                return;
            }

            // Only objects whose object id is listed in SchPrimitiveArray take part.
            if (!Rt_Schematic.Consts.SchPrimitiveArray.Contains(commentedObject.GetState_ObjectId()))
            {
                return;
            }

            // Threads are matched on this unique id, so an object without one can have no matching
            // thread.
            if (string.IsNullOrEmpty(commentedObject.GetState_UniqueId()))
            {
                return;
            }

            ISchDocument targetDoc = commentedObject.GetOwnerDocumentExt();
            if (targetDoc is null)
            {
                return;
            }

            string targetDocumentUniqueId = targetDoc.GetState_UniqueId();
            if (string.IsNullOrEmpty(targetDocumentUniqueId))
            {
                return;
            }

            IProject project = targetDoc.GetState_DocumentName().GetProjectByDocumentPath();
            if (project is null)
            {
                return;
            }

            string projectId = project.DM_ManagedProjectGUID();
            if (string.IsNullOrEmpty(projectId))
            {
                return;
            }

            // If the comment service is missing, the null-conditional call yields null, and the
            // next check catches it.
            ICommentThreadList commentThreadList = EDP.Utils.GetCommentService()?.GetDocumentCommentThreads(projectId, targetDocumentUniqueId);

            if (commentThreadList is null)
            {
                return;
            }

            int count = commentThreadList.GetCount();
            for (int index = 0; index < count; index++)
            {
                // Non-graphical threads are skipped, ids are compared ignoring case, and every
                // matching thread is updated, not just the first.
                if (commentThreadList.GetThread(index) is ICommentThreadGraphical commentThreadGraphical
                    && string.Equals(commentThreadGraphical.GetObjectUniqueId(), commentedObject.GetState_UniqueId(), StringComparison.OrdinalIgnoreCase))
                {
                    CommentThreadEditor.UpdateCommentThreadFromCommentedObject(commentThreadGraphical, commentedObject, targetDoc);
                }
            }
        }
    }
}
