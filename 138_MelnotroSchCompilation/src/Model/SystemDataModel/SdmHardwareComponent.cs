/*
 * Hardware component entry with parameters and a reference designator, plus the id of the device
 * model describing its part.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public class SdmHardwareComponent : SdmParamRefDesignatorObject
	{
		#region Properties 
		/// <summary>
		/// Device Model
		/// </summary>
		[JsonPropertyName("deviceModelId")]
		public string? DeviceModelId { get; init; }
		#endregion Properties 
	}
}
