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
		private bool _endNotified;

		public GraphicallyEditObjectNotifyViewsCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject) : base(schView, handleToObject)
		{
		}

		public GraphicallyEditObjectNotifyViewsCmd(ISCH_GraphicalViewInterface schView) : base(schView)
		{
		}

		public override void Init()
		{
			base.Init();
			_endNotified = false;
			// The begin notification is sent after base Init, so the start location is already
			// snapped when views are told.
			SchDocument?.GetState_ViewNotifier().InteractiveProcessBegin(eInteractiveProcess_Edit, ObjectHandle);
		}

		protected override void ApplyToObject()
		{
			// Views are told once that the edit has ended, by whichever of apply and finish comes
			// first, so they are notified even if the edit is never applied.
			if (!_endNotified)
			{
				_endNotified = true;
				SchDocument?.GetState_ViewNotifier().InteractiveProcessEnd(eInteractiveProcess_Edit, ObjectHandle);
			}
			base.ApplyToObject();
		}

		public override void Finish()
		{
			if (!_endNotified)
			{
				_endNotified = true;
				SchDocument?.GetState_ViewNotifier().InteractiveProcessEnd(eInteractiveProcess_Edit, ObjectHandle);
			}
			base.Finish();
		}
	}
}
