/*
 * Hardware model entry serialized to JSON. It lists the components of one design and the ids of
 * related functional blocks, on top of id, name, ImplementedBy and reference designator.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public class SdmHardwareModel : SdmImplRefDesignatorObject
	{
		#region Properties 
		/// <summary>
		/// Hardware Components
		/// </summary>
		[JsonPropertyName("hardwareComponents")]
		public SdmHardwareComponent[] HardwareComponents { get; init; }

		/// <summary>
		/// Component functional Blocks
		/// </summary>
		[JsonPropertyName("functionalBlockIds")]
		public string[] FunctionalBlockIds { get; init; }
		#endregion Properties 
	}
}
