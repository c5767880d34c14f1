using System.Collections.Generic;

namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Represents get part information response.
	/// </summary>
	public class QueryExtraParametersResult
	{
        /// <summary>
        /// Requested parameter data
        /// </summary>
        public IEnumerable<PartExtraParameterData> Parameters { get; set; }
	}
}
