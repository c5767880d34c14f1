/*
 * Passes schematic and harness changes to two change watchers, each resolved from IoCProvider on
 * first use. Process start, before-end and end events go to both, schematic watcher first.
 * Modified and newly registered graphical objects or connectivity storages are given a document
 * path and a project path and passed to both watchers as updates or registrations. Wires have
 * their location count synchronized before they are passed on.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Consts;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	public class RobotDynamicCompilation : Robot
	{
		private IChangesWatcher harnessChangesWatcher;
		private ISchDynamicCompilator schChangesWatcher;

        /// <summary>
        /// Each property resolves its watcher on first access and caches it in the backing field.
        /// </summary>
        private IChangesWatcher HarnessChangesWatcher => harnessChangesWatcher ?? (harnessChangesWatcher = IoCProvider.Resolve<IHarnessChangesWatcher>());
        private IChangesWatcher SchChangesWatcher => schChangesWatcher ?? (schChangesWatcher = IoCProvider.Resolve<ISchDynamicCompilatorExt>());

        public RobotDynamicCompilation() : base(4500, "DynamicCompilationRobot")
		{
		}

		public override void OnProcessStart(ref ISchEvent schEvent)
		{
			SchChangesWatcher.ProcessStart();
			HarnessChangesWatcher.ProcessStart();
		}

		public override void OnProcessEnd(ref ISchEvent schEvent)
		{
			SchChangesWatcher.ProcessEnd();
			HarnessChangesWatcher.ProcessEnd();
		}

		public override void OnEndModify(ref ISchEvent schEvent)
		{
			var source = schEvent.GetSource();
			// Only graphical objects and connectivity storages are reported; the cast below
			// assumes such a source is also an IBasicContainer.
			if (!(source is IGraphicalObject || source is ISchConnectivityStorage))
				return;
			var basicContainer = (IBasicContainer)source;
			var filePath = basicContainer.GetOwnerDocumentExt()?.GetState_DocumentName();
			// An object with no owning document can still count when it is a harness associated
			// part; its owner's document is used, and the owner becomes the object reported.
			if (filePath == null)
			{
				var associatedPart = basicContainer.GetSchDataObject() as ISchDataHarnessAssociatedPart;
				if (associatedPart == null || !associatedPart.IsAssociatedPart)
					return;
				basicContainer = associatedPart.AssociatedPartOwner.GetOwner() as IBasicContainer;
				filePath = basicContainer?.GetOwnerDocumentExt()?.GetState_DocumentName();
				if (filePath == null)
					return;
			}
			// Only a wire still in its container is synchronized here.
			if (basicContainer is IWire wire && wire.GetState_IsInContainer())
				wire.SynchronizeLocationCountToInner();

			var projectPath = basicContainer.GetOwnerProjectFullPath();
			SchChangesWatcher.UpdateObject(basicContainer, projectPath, filePath);
			HarnessChangesWatcher.UpdateObject(basicContainer, projectPath, filePath);
		}

		public override void OnPrimitiveRegistration(ref ISchEvent schEvent)
		{
			var eventSource = schEvent.GetSource();
			var eventParam = schEvent.GetParameter();

			// Needs a container as the source and a graphical object or connectivity storage as
			// the registered parameter.
			if (!(eventSource is IBasicContainer eventSourceBasicContainer &&
				(eventParam is IGraphicalObject || eventParam is ISchConnectivityStorage)))
				return;

			// The file path comes from the source container's document, but the project path comes
			// from the registered primitive.
			var filePath = eventSourceBasicContainer.GetOwnerDocumentExt()?.GetState_DocumentName();
			if (filePath == null)
				return;
			var paramPrimitive = (IBasicContainer)eventParam;

			// Unlike OnEndModify, a registered wire is synchronized whether or not it is in a
			// container.
			if (paramPrimitive is IWire wire)
				wire.SynchronizeLocationCountToInner();

			var projectFullPath = paramPrimitive.GetOwnerProjectFullPath();
			SchChangesWatcher.RegisterObject(paramPrimitive, projectFullPath, filePath);
			HarnessChangesWatcher.RegisterObject(paramPrimitive, projectFullPath, filePath);
		}

		public override void OnBeforeProcessEnd(ref ISchEvent schEvent)
		{
			SchChangesWatcher.BeforeProcessEnd();
			HarnessChangesWatcher.BeforeProcessEnd();
		}
	}
}
