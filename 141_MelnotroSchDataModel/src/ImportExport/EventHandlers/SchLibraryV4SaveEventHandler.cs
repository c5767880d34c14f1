/*
 * Save handler for V4 libraries that surrounds the export of the library object. Before export it
 * asks the library to transfer component primitives back from the editor, and after export it
 * transfers them to the editor. Both handlers check the event type, data object, owner and object
 * id in the same order, return false at the first failed check, and return true only after the
 * transfer on an ISchLib owner. Other event codes return false.
 */
using SCHInterfaces;

using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public class SchLibraryV4SaveEventHandler : SchDataModelEventHandlerBase
	{
		public SchLibraryV4SaveEventHandler(bool provideStatus)
		: base(provideStatus)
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
					return HandleDataObjectBeforeExportEvent(argEvent);
				case RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAfterExport:
					return HandleDataObjectAfterExportEvent(argEvent);
			}

			return false;
		}

		private static bool HandleDataObjectBeforeExportEvent(ISchDataEvent argEvent)
		{
			ISchDataDataObjectImportExportEvent evt = argEvent as ISchDataDataObjectImportExportEvent;
			if (evt == null)
			{
				return false;
			}

			// Process I_Lib
			ISchDataObject dataObject = evt.GetDataObject();
			if (dataObject == null)
			{
				return false;
			}

			ISch_BasicContainer objContainer = dataObject.GetOwner();
			if (objContainer == null)
			{
				return false;
			}

			TObjectId objId = dataObject.GetObjectID();

			// Only the library object itself triggers a transfer; export events for any other
			// object return false.
			if (objId == TObjectId.eSchLib)
			{
				ISchLib schLib = objContainer as ISchLib;
				if (schLib == null)
				{
					return false;
				}

				schLib.TransferComponentsPrimitivesBackFromEditor();

				return true;
			}

			return false;
		}

		private static bool HandleDataObjectAfterExportEvent(ISchDataEvent argEvent)
		{
			ISchDataDataObjectImportExportEvent evt = argEvent as ISchDataDataObjectImportExportEvent;
			if (evt == null)
			{
				return false;
			}

			// Process I_Lib
			ISchDataObject dataObject = evt.GetDataObject();
			if (dataObject == null)
			{
				return false;
			}

			ISch_BasicContainer objContainer = dataObject.GetOwner();
			if (objContainer == null)
			{
				return false;
			}

			TObjectId objId = dataObject.GetObjectID();

			if (objId == TObjectId.eSchLib)
			{
				ISchLib schLib = objContainer as ISchLib;
				if (schLib == null)
				{
					return false;
				}

				// Counterpart of the before-export call, made once the library object has been
				// exported.
				schLib.TransferComponentsPrimitivesToEditor();

				return true;
			}

			return false;
		}
	}
}
