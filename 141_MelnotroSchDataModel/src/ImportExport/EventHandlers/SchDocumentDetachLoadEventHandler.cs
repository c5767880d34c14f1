/*
 * Handles only the after-import-document event, detaching each data object in the event's
 * additional and base lists by setting its owner to null. A null event, another event code or an
 * event that is not an after-import-document event returns false, and the status callbacks do
 * nothing.
 */
using System;

using RT_SchDataModel;

using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public class SchDocumentDetachLoadEventHandler : IDataModelEventHandler
	{
		public bool HandleEvent(int code, ISchDataEvent argEvent)
		{
			if (argEvent == null)
			{
				return false;
			}

			if (code == RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument)
			{
				return HandleAfterImportDocumentEvent(argEvent);
			}

			return false;
		}

		private static bool HandleAfterImportDocumentEvent(ISchDataEvent argEvent)
		{
			ISchDataAfterImportDocumentEvent evt = argEvent as ISchDataAfterImportDocumentEvent;
			if (evt == null)
			{
				return false;
			}

			// The additional list is handled before the base list; a null list is skipped without
			// affecting the true result.
			ProcessDataObjectList(evt.GetAdditionalDataObjectList());
			ProcessDataObjectList(evt.GetBaseDataObjectList());

			return true;
		}

		private static void ProcessDataObjectList(ISchDataObjectList dataObjectList)
		{
			if (dataObjectList == null)
			{
				return;
			}

			// Walks from the last index down to 0, and null entries are skipped.
			for (int i = dataObjectList.Count() - 1; i >= 0; --i)
			{
				ISchDataObject dataObject = dataObjectList.Get(i);
				dataObject?.SetOwner(null);
			}
		}

		public void InitializeStatus(string info, int totalCount)
		{

		}

		public void UpdateStatus(int increment)
		{

		}

		public void FinalizeStatus()
		{

		}
	}
}
