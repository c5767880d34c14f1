/*
 * After a selected graphical object is modified, marks its document's selection centre point
 * dirty; unselected objects and objects without a document are skipped.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
	public class RobotUpdateSelectionCentrePoint : Robot
	{
		public RobotUpdateSelectionCentrePoint() : base(2000, "UpdateSelectionCentrePointRobot")
		{
		}

		public override void OnEndModify(ref ISchEvent schEvent)
		{
            if (!(schEvent.GetSource() is IGraphicalObject changedObject) || changedObject.GetState_Selection() == false)
				return;

            ISchDocument schDocument = changedObject.GetOwnerDocumentExt();
			if (schDocument == null)
				return;

			schDocument.GetState_SelectedObjects().MarkCentrePointAsDirty();
		}
	}
}
