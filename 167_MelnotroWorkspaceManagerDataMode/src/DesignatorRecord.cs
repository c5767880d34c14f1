/*
 * Holds one component's designator data (logical designator and part ID, owning document and
 * channel, unique ID, and a physical designator with its lock flag). It supplies a
 * DesignatorRecordAdapter when the AbstractObject base asks for one.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class DesignatorRecord : AbstractObject
	{
		public string UniqueID
		{
			get;
			set;
		}

		public bool PhysicalDesignatorLocked
		{
			get;
			set;
		}

		public string PhysicalDesignator
		{
			get;
			set;
		}

		public string LogicalDesignator
		{
			get;
			set;
		}

		public int LogicalPartID
		{
			get;
			set;
		}

		public string DocumentName
		{
			get;
			set;
		}

		public string ChannelName
		{
			get;
			set;
		}

		/// <summary>
		/// Passes null as the base argument, where ExternalParameter passes its owning document.
		/// Every property is copied from the arguments exactly as given.
		/// </summary>
		public DesignatorRecord(string aLogicalDesignator, int aLogicalPartID, string aDocumentName, string aChannelName, string aUniqueID, string aPhysicalDesignator, bool aPhysicalDesignatorLocked)
			: base(null)
		{
			LogicalDesignator = aLogicalDesignator;
			LogicalPartID = aLogicalPartID;
			DocumentName = aDocumentName;
			ChannelName = aChannelName;
			UniqueID = aUniqueID;
			PhysicalDesignator = aPhysicalDesignator;
			PhysicalDesignatorLocked = aPhysicalDesignatorLocked;
		}

		protected override IAdapter DoCreateAdapter()
		{
			return new DesignatorRecordAdapter(this);
		}
	}
}
