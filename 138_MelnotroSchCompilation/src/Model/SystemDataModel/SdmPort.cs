using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	/// <summary>
	/// Inherits parameters and a required reference designator. Its four links are plain string
	/// ids, and each may be null.
	/// </summary>
	public class SdmPort : SdmParamRefDesignatorObject
	{
		#region Properties 
		/// <summary>
		/// Underlying Port Type
		/// </summary>
		[JsonPropertyName("portType")]
		public string? PortType { get; init; }

		/// <summary>
		/// Part of a peripheral, independent of implementation of that peripheral
		/// </summary>
		[JsonPropertyName("peripheralInstanceId")]
		public string? PeripheralInstanceId { get; init; }

		/// <summary>
		/// Associated Device Dependency Software Component Reference
		/// </summary>
		[JsonPropertyName("softwareComponentId")]
		public string? SoftwareComponentId { get; init; }

		/// <summary>
		/// Hardware Component Reference
		/// </summary>
		[JsonPropertyName("hardwareComponentId")]
		public string? HardwareComponentId { get; init; }
		#endregion Properties 
	}
}
