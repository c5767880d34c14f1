/*
 * Declines every event by returning false, whatever its code or content, and its status callbacks
 * do nothing.
 */
using RT_SchDataModel;

using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public class SchDocumentEmptyLoadEventHandler : IDataModelEventHandler
	{
		public bool HandleEvent(int code, ISchDataEvent argEvent)
		{
			return false;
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
