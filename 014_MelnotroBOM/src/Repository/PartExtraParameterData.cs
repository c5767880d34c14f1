using System.Collections.Generic;

namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Represents part general information.
	/// </summary>
	public class PartExtraParameterData
	{
		/// <summary>
		/// Parameter identifier that uniquely defines this parameter.
		/// May be null for parameters that are not supported by the provider.
		/// </summary>
		public string Id { get; set; }
        /// <summary>
        /// Parameter Name that is dynamically defined by the provider.
        /// The provider defines all possible Part extra parameter names.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Parameter Provider identifier that uniquely defines provider of this parameter.
        /// May be null for parameters that are not supported by the provider (otherwise not expected for non-null values).
        /// </summary>
        public string ProviderId { get; set; }
		/// <summary>
		/// Manufacturer part key structure.
		/// </summary>
		public Melnotro.BOM.PartExtraData.IManufacturerPartKey PartKey { get; set; }
		/// <summary>
		/// Requested data in the string format.
		/// </summary>
		public string StringValue { get; set; }
		/// <summary>
		/// Requested file reference.
		/// </summary>
		public IList<IDocumentReference> DocumentReferences { get; set; }
	}
}
