using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public abstract class SdmNamedObject : SdmIdentifiableObject
	{
		#region Properties 
		/// <summary>
		/// Base name for the State
		/// </summary>
		[JsonPropertyName("name")]
		[JsonPropertyOrder(-2048)]
		public string? Name { get; init; }
		#endregion Properties 
	}
}
