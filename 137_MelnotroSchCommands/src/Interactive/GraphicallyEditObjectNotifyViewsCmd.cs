/*
 * Extends the object edit command so that document views are told when an interactive edit of the
 * object begins and ends, wrapping the base Init and Finish.
 */
using DXP_Interfaces;
using RT_Workspace;
using SCHInterfaces;
using rt_basic;
using RT_InteractiveProcess;
using static RT_InteractiveProcess.TInteractiveProcessType;

namespace Melnotro.Sch.Commands.Interactive
{
	public class GraphicallyEditObjectNotifyViewsCmd : GraphicallyEditObjectCmd
	{
		public GraphicallyEditObjectNotifyViewsCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject) : base(schView, handleToObject)
		{
		}

		public GraphicallyEditObjectNotifyViewsCmd(ISCH_GraphicalViewInterface schView) : base(schView)
		{
		}

		public override void Init()
		{
			base.Init();
			// Views are notified only after base.Init has snapped the start location; Finish
			// notifies them before base.Finish resets hot spots and destroys the replica.
			SchDocument?.GetState_ViewNotifier().InteractiveProcessBegin(eInteractiveProcess_Edit, ObjectHandle);
		}

		public override void Finish()
		{
			// Views are told once, here, that the edit has ended, applied or not.
			SchDocument?.GetState_ViewNotifier().InteractiveProcessEnd(eInteractiveProcess_Edit, ObjectHandle);
			base.Finish();
		}
	}
}
