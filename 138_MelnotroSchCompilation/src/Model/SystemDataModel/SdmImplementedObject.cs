/*
 * Adds an optional ImplementedBy string, written after id and name in JSON; hardware models are
 * matched on it when merging.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public abstract class SdmImplementedObject : SdmNamedObject
	{
		#region Properties 
		/// <summary>
		/// Document Full Path
		/// </summary>
		[JsonPropertyName("implementedBy")]
		[JsonPropertyOrder(-1024)]
		public string? ImplementedBy { get; init; }
		#endregion Properties 
	}
}
