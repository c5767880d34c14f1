/*
 * Handles V4 sheet save events: auto-junction lists come from the shared base method, and
 * clone-for-export builds the component that is written out. The clone is a replica of the source
 * component, moved to the origin and mirrored about its location when flagged as mirrored. When
 * its orientation is not eRotate0, it is also rotated by the orientation's Mirror() value, and
 * only the replica is changed. The replica's data object becomes the event's destination, or null
 * when the replica is not an IDataObjectOwner.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public class SchSheetV4SaveEventHandler : SchSheetSaveEventHandler
	{
	public SchSheetV4SaveEventHandler(bool provideStatus) :
		base(provideStatus)
	{
	}
		
	public override bool HandleEvent(int argCode, ISchDataEvent argEvent)
	{
		if (argEvent == null)
			{
			return false;
			}
		
		switch (argCode)
			{
			case RT_SchDataModel.Consts.cSchDataEventCodeFillAutoJunctionList:
				return HandleFillAutoJunctionListEvent(argEvent as ISchDataFillAutoJunctionListEvent);
			case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectCloneForExport:
				return HandleDataObjectCloneForExportEvent(argEvent as ISchDataDataObjectCloneForExportEvent);
			default:
				return false;
		}
	}
	

	private static bool HandleDataObjectCloneForExportEvent(ISchDataDataObjectCloneForExportEvent argEvent)
	{
		if (argEvent?.GetSourceDataObject()?.GetOwner() is not ISchComponent sourceComponent)
			{
			return false;
			}

		if (sourceComponent.I_Replicate_ForgetOriginal() is not ISchComponent targetComponent)
			{
			return false;
			}

		targetComponent.MoveToXY(0, 0);
		if (targetComponent.GetState_IsMirrored())
			{
			targetComponent.Mirror(targetComponent.GetState_Location());
			}

		Rt_Schematic.TRotationBy90 orientation = targetComponent.GetState_Orientation();
		if (orientation != Rt_Schematic.TRotationBy90.eRotate0)
			{
			targetComponent.RotateBy90(targetComponent.GetState_Location(), orientation.Mirror());
			}

		argEvent.SetDestinationDataObject((targetComponent as IDataObjectOwner)?.GetDataObject());
		return true;
	}
}
