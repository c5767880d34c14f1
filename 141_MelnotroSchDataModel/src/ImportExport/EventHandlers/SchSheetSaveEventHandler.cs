/*
 * Lists automatic junction points for a sheet being saved; the V4 and V5 sheet save handlers
 * derive from this class and route their fill-auto-junction event here.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public abstract class SchSheetSaveEventHandler : SchDataModelEventHandlerBase
	{
	protected SchSheetSaveEventHandler(bool provideStatus) :
		base(provideStatus)
	{
	}
	
	protected static bool HandleFillAutoJunctionListEvent(ISchDataFillAutoJunctionListEvent argEvent)
	{
		if (argEvent?.GetDocumentObject()?.GetOwner() is not ISheet schSheet)
			{
			return false;
			}
		
		if (argEvent.GetList() is null)
			{
			return false;
			}
		
		Rt_Schematic.IConnectionsArray connectionArray = schSheet.GetState_WireConnections();
		int connectionCount = connectionArray.GetState_ConnectionsCount();
		for (int connectionIndex = 0; connectionIndex < connectionCount; connectionIndex++)
			{
			Rt_Schematic.IConnection connection = connectionArray.GetState_Connection(connectionIndex);
			// A junction counts as automatic when it was not placed manually and joins at least
			// three objects, as at a T where three wires meet; the method still returns true when
			// none qualify.
			if (!connection.GetState_IsManualJunction() && connection.GetState_ObjectsCount() >= 3)
				{
				argEvent.GetList().Add(connection.GetState_Location());
				}
			}

		return true;
	}
}
