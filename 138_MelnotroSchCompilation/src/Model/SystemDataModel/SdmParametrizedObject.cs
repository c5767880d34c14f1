/*
 * Adds an optional parameter array, written in JSON after id and name and before the reference
 * designator and unordered properties.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public abstract class SdmParametrizedObject : SdmNamedObject
	{
		#region Properties 
		/// <summary>
		/// Parameters
		/// </summary>
		[JsonPropertyName("parameters")]
		[JsonPropertyOrder(-1024)]
		public SdmParameter[]? Parameters { get; init; }
		#endregion Properties 
	}
}
