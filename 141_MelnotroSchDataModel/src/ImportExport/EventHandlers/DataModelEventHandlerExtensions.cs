/*
 * Probes whether an event handler reacts to the after-import-document event by passing it one
 * shared placeholder event, built once from a new sheet and two empty object lists; the handler's
 * return value is the answer.
 */
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Objects;

using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public static class DataModelEventHandlerExtensions
	{
		private static readonly SchDataAfterImportDocumentEvent AfterImportDocumentEvent = new SchDataAfterImportDocumentEvent(new SchDataSheet(null, TObjectId.eSheet), new SchDataObjectList(), new SchDataObjectList());

		public static bool SupportsAfterImportDocumentEvent(this IDataModelEventHandler eventHandler)
		{
			return eventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument, AfterImportDocumentEvent);
		}
	}
}
