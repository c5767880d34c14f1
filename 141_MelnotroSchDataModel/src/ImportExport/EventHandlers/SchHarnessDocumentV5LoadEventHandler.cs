/*
 * Adds no behavior of its own to SchSheetV5LoadEventHandler; its constructor only forwards the
 * status flag.
 */
namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public class SchHarnessDocumentV5LoadEventHandler : SchSheetV5LoadEventHandler
	{
		public SchHarnessDocumentV5LoadEventHandler(bool provideStatus)
			: base(provideStatus)
		{
		}
	}
}
