using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	/// <summary>
	/// Specific software programming abstraction, as opposed to the device itself
	/// </summary>
	public class SdmSoftwareComponent : SdmParamRefDesignatorObject
	{
		#region Properties 
		/// <summary>
		/// Component Part Number
		/// </summary>
		[JsonPropertyName("implementedBy")]
		public string[]? ImplementedBy { get; init; }

		/// <summary>
		/// Software Component
		/// </summary>
		[JsonPropertyName("libraryComponentId")]
		public string LibraryComponentId { get; init; }
		#endregion Properties 
	}
}
