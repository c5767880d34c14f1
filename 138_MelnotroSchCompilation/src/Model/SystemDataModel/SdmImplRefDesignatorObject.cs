using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	public abstract class SdmImplRefDesignatorObject : SdmImplementedObject
	{
		#region Properties 
		/// <summary>
		/// Arbitrary reference designator that Semantic Engine will use as a
		/// building block for references[hyperlinks] between different Model Types
		/// </summary>
		[JsonPropertyName("sdmReferenceDesignator")]
		[JsonPropertyOrder(-512)]
		public required string SdmReferenceDesignator { get; init; }
		#endregion Properties 
	}
}
