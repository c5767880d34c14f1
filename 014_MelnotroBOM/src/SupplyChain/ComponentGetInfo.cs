using System.Collections.Generic;

namespace Melnotro.BOM.SupplyChain
{
	/// <summary>
	/// Contains the component identifier and revision in question.
	/// </summary>
	/// <remarks>
	/// It's named intentionally like that, intending the reader to realize this is a request information class - "the information we are providing to you, so that you can get some info for us".
	/// Later on, when processing the plugin's request we'll need to include the results into a corresponding <see cref="Repository.GetRevisionInfoResult"/> instance.
	/// </remarks>
	public class ComponentGetInfo
	{
		/// <summary>
		/// Component guid.
		/// </summary>
		public string ComponentGuid { get; set; }

		/// <summary>
		/// Component revision guids to retrieve data for.
		/// </summary>
		/// <remarks>In the future, the request may include a null or empty enumeration, meaning that all the revisions should be retrieved.
		/// The convention is not finalized yet in the first version used just for the pricing, so you can expect at least single item inside.</remarks>
		public IEnumerable<string> RevisionGuids { get; set; }
	}
}
