namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Contains the item and revision guids.
	/// </summary>
	public struct GetRevisionInfoGuids
	{
		/// <summary>
		/// Item guid (e.g. {2AE7B7EC-4451-4EC9-876C-51AD8C1166BB}).
		/// </summary>
		public string ItemGuid;

		/// <summary>
		/// Revision guid (e.g. {2AE7B7EC-4451-4EC9-876C-51AD8C1166BB}).
		/// </summary>
		public string RevisionGuid;

		/// <summary>
		/// Constructs the guids structure.
		/// </summary>
		/// <param name="itemGuid">Item guid (e.g. {2AE7B7EC-4451-4EC9-876C-51AD8C1166BB}).</param>
		/// <param name="revisionGuid">Revision guid (e.g. {2AE7B7EC-4451-4EC9-876C-51AD8C1166BB}).</param>
		public GetRevisionInfoGuids(string itemGuid, string revisionGuid)
		{
			// No checks are done on the format, so null or non-guid strings are stored as given.
			ItemGuid = itemGuid;
			RevisionGuid = revisionGuid;
		}
	}
}
