using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	/// <summary>
	/// Component of the overall firmware stack, which itself may include several software components distributed in an interdependent manner
	/// </summary>
	public class SdmSoftwareModel : SdmImplRefDesignatorObject
	{
		#region Properties 
		/// <summary>
		/// Active device model
		/// </summary>
		[JsonPropertyName("deviceModelId")]
		public string DeviceModelId { get; init; }

		/// <summary>
		/// Software Component Types
		/// </summary>
		[JsonPropertyName("softwareComponents")]
		public SdmSoftwareComponent[]? SoftwareComponents { get; init; }

		/// <summary>
		/// Software Library Components
		/// </summary>
		[JsonPropertyName("softwareStackInstances")]
		public SdmSoftwareStackInstance[]? SoftwareStackInstances { get; init; }
		#endregion Properties 
	}
}
