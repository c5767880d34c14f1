using System.Collections.Generic;
using Melnotro.BOM.Catalog;

namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Contains results of the Bom manager get part choices request.
	/// </summary>
	public class GetPartChoicesResult
	{
		/// <summary>
		/// Component unique id.
		/// </summary>
		public string ComponentGuid { get; set; }

		/// <summary>
		/// Component revision guid.
		/// </summary>
		public string ComponentRevisionGuid { get; set; }
		
		/// <summary>
		/// Results of the get part choices operation.
		/// </summary>
		public IResult<IEnumerable<IBomPartChoice>> PartChoices { get; set; }
	}
}
