/*
 * Adds view notification to the location edit. After base Init sets up the move, views of the
 * object's owner document are told that a move process began. Before base Finish stores or reverts
 * it, they are told that it ended. Both notices are skipped while
 * CmdUtils.PauseInteractiveProcesses is set, or when the object or owner document is null.
 */
using SCHInterfaces;

using RT_InteractiveProcess;

using Melnotro.Sch.Commands.CommandRunner;
using Melnotro.Sch.DataModel.DrawableObjects;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyEditLocationNotifyViewsCmd : GraphicallyEditLocationCmd
    {
        public GraphicallyEditLocationNotifyViewsCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        {
        }

        public GraphicallyEditLocationNotifyViewsCmd(ISCH_GraphicalViewInterface schView) : base(schView)
        {
        }

        public override void Init()
        {
            base.Init();

            if (!CmdUtils.PauseInteractiveProcesses)
                ObjectHandle?.GetOwnerDocumentExt()?.GetState_ViewNotifier().InteractiveProcessBegin(TInteractiveProcessType.eInteractiveProcessType_Move, ObjectHandle);
        }

        public override void Finish()
        {
            if (!CmdUtils.PauseInteractiveProcesses)
                ObjectHandle?.GetOwnerDocumentExt()?.GetState_ViewNotifier().InteractiveProcessEnd(TInteractiveProcessType.eInteractiveProcessType_Move, ObjectHandle);

            base.Finish();
        }
    }
}
