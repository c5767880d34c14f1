/*
 * Keeps a schematic library's component primitives out of the editor while the library is
 * exported. Before export of a data object whose ID is eSchLib and whose owner is a SchLib, the
 * primitives are transferred back from the editor, and after export they are transferred to it
 * again, so each export is bracketed by the two calls. A null event, any other event code, a
 * missing owner or another object ID returns false and changes nothing.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers;

public class SchLibraryV5SaveEventHandler : SchDataModelEventHandlerBase
	{
	public SchLibraryV5SaveEventHandler(bool provideStatus) :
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
			case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectBeforeExport:
				return HandleDataObjectBeforeExportEvent(argEvent as ISchDataDataObjectImportExportEvent);
			case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAfterExport:
				return HandleDataObjectAfterExportEvent(argEvent as ISchDataDataObjectImportExportEvent);
		default:
			return false;
		}
	}
	
	

	private static bool HandleDataObjectBeforeExportEvent(ISchDataDataObjectImportExportEvent argEvent)
	{
		// The `is not { }` pattern fails when the event or data object is null, which the
		// null-conditional chain turns into null, and also when the owner itself is null.
		if ((argEvent?.GetDataObject()?.GetOwner() is not { } containedObject))
			{
			return false;
			}
		
		if (argEvent.GetDataObject().GetObjectID() == Rt_Schematic.TObjectId.eSchLib)
			{
			if (containedObject is not SchLib schLibrary)
				{
				return false;
				}
			
			schLibrary.TransferComponentsPrimitivesBackFromEditor();

			return true;
			}

		return false;
	}

	private static bool HandleDataObjectAfterExportEvent(ISchDataDataObjectImportExportEvent argEvent)
	{
		if ((argEvent?.GetDataObject()?.GetOwner() is not { } containedObject))
			{
			return false;
			}

		if (argEvent.GetDataObject().GetObjectID() == Rt_Schematic.TObjectId.eSchLib)
			{
			if (containedObject is not SchLib schLibrary)
				{
				return false;
				}
			
			schLibrary.TransferComponentsPrimitivesToEditor();

			return true;
			}

		return false;
	}
}
