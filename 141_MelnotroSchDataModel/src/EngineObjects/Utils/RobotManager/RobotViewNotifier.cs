/*
 * Relays object changes to each document's view notifier and batches yield notifications.
 * End-modify of a contained graphical object sends an update. Registration sends an add or a
 * delete and adds or removes the object in the expression result set for the document's window
 * kind. Each such document is queued. OnYieldToRobots tells each queued document's view to yield,
 * and the queue is cleared at cycle start.
 */
using Melnotro.Sch.Base.Utils;
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	public class RobotViewNotifier : Robot
	{
		/// <summary>
		/// May hold duplicates, one entry per notification.
		/// </summary>
		private readonly List<ISchDocument> documentsToYield = new List<ISchDocument>();

        IAdvSchUtils advSchUtils;

        /// <summary>
        /// Resolved on first access and cached.
        /// </summary>
        IAdvSchUtils AdvSchUtils => advSchUtils ?? (advSchUtils = IoCProvider.Resolve<ISchematicUtils>().AdvSchUtils());

        public RobotViewNotifier() : base(6000, "ViewNotifierMonitorRobot")
		{
		}

		private void AddDocumentToBeYielded(ISchDocument schDocument)
		{
			documentsToYield.Add(schDocument);
		}

		public override void OnEndModify(ref ISchEvent schEvent)
		{
            // i.e. the registration robot and end-modify robot notifies the view & yielded
            if (!(schEvent.GetSource() is IGraphicalObject graphicalObject) || !graphicalObject.GetState_IsInContainer())
                return;

            ISchDocument schDocument = graphicalObject.GetOwnerDocumentExt();
			if (schDocument != null)
			{
				schDocument.GetState_ViewNotifier().Notify_Update_ForGrafObject(graphicalObject);
				AddDocumentToBeYielded(schDocument);
			}
		}

		public override void OnYieldToRobots(ref ISchEvent schEvent)
		{
		    ISchDocument last = null;
			foreach (ISchDocument schDocument in documentsToYield)
			{
                // Only back-to-back duplicates are skipped: a queue of A, A, B, A notifies A, B
                // and then A again.
                if(schDocument != last)
				    schDocument.GetState_ViewNotifier().Notify_YieldToView();
                last = schDocument;
            }
		}
        
		public override void OnPrimitiveRegistration(ref ISchEvent schEvent)
		{
			if (!(schEvent.GetSource() is IBasicContainer && schEvent.GetParameter() is IGraphicalObject graphicalObject))
				return;

			// The document is taken from the registered object, not from the event source.
			ISchDocument schDocument = graphicalObject.GetOwnerDocumentExt();
			if (schDocument == null)
				return;

			if (graphicalObject.GetState_IsInContainer())
			{
                // The expression result set is updated only when a server document exists; the
                // view notifier is told in any case.
                if (schDocument.ServerDocument() != null)
                    AdvSchUtils.ExpressionResultSet_AddObject(schDocument.ServerDocument().GetLocalWindowKind(),
                        graphicalObject);

				schDocument.GetState_ViewNotifier().Notify_AddGrafObject(graphicalObject);
            }
            else
            {
                if (schDocument.ServerDocument() != null)
                    AdvSchUtils.ExpressionResultSet_DeleteObject(schDocument.ServerDocument().GetLocalWindowKind(),
                        graphicalObject);

                schDocument.GetState_ViewNotifier().Notify_DeleteGrafObject(graphicalObject);
            }

			AddDocumentToBeYielded(schDocument);
		}

		public override void OnCycleStart(ref ISchEvent schEvent)
		{
			documentsToYield.Clear();
		}

		public override void OnDocumentUnregistration(ref ISchEvent schEvent)
		{
			// remove document from affacted documents if robot received a message about unregistration from document
			ISchDocument schDocument = schEvent.GetParameter() as ISchDocument;
			if (schDocument == null)
				return;

			// List.Remove takes out one matching entry per call; the source document is removed
			// the same way.
			documentsToYield.Remove(schDocument);

			schDocument = schEvent.GetSource() as ISchDocument;
			if (schDocument == null)
				return;

			documentsToYield.Remove(schDocument);
		}
    }    
}
