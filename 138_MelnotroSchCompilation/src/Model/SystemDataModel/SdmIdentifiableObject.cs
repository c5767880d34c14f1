/*
 * Root of the SDM types: a required Id, written first in JSON because of its lowest property
 * order.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public abstract class SdmIdentifiableObject
	{
		#region Properties 
		/// <summary>
		/// Schematic UniqueId
		/// </summary>
		[JsonPropertyName("id")]
		[JsonPropertyOrder(-4096)]
		public required string Id { get; init; }
		#endregion Properties 
	}
}
