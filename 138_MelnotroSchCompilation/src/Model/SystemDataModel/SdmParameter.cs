/*
 * A named parameter with a required string value; merging matches parameters by name and keeps
 * their earlier Ids.
 */
using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public class SdmParameter : SdmNamedObject
	{
		#region Properties 
		/// <summary>
		/// Parameter Value
		/// </summary>
		[JsonPropertyName("value")]
		public required string Value { get; init; }
		#endregion Properties 
	}
}
