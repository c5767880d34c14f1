/*
 * Abstract base for data model event handlers: subclasses implement HandleEvent, the constructor
 * fixes whether status reporting is wanted, and a shared static helper answers
 * data-object-destroying events for any subclass that routes them here.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport.EventHandlers
{
	public abstract class SchDataModelEventHandlerBase : IDataModelEventHandler
	{
		private readonly bool provideStatus;

		protected SchDataModelEventHandlerBase(bool provideStatus)
		{
			this.provideStatus = provideStatus;
		}

		public abstract bool HandleEvent(int argCode, ISchDataEvent argEvent);

		public void InitializeStatus(string argInfo, int argTotalCount)
		{
			if (provideStatus)
			{
			}
		}

		public void UpdateStatus(int argIncrement)
		{
			if (provideStatus)
			{
			}
		}

		public void FinalizeStatus()
		{
			if (provideStatus)
			{
			}
		}

		/// <summary>
		/// Returns whether the event carried a data object and then clears that object from the
		/// event in every non-null case, so callers see null afterwards; a null event returns false
		/// and is left untouched.
		/// </summary>
		protected static bool HandleDataObjectDestroyingEvent(ISchDataDataObjectDestroyingEvent argEvent)
		{
			if (argEvent == null)
			{
				return false;
			}

			var result = argEvent.GetDataObject() != null;

			argEvent.SetDataObject(null);

			return result;
		}
	}
}
