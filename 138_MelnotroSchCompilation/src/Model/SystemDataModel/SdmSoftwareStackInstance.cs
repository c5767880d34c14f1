using System.Text.Json.Serialization;

namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	/// <summary>
	/// Functional component of software library as embedded in a particular instance of a stack of dependent software
	/// </summary>
	public class SdmSoftwareStackInstance : SdmParametrizedObject
	{
		#region Properties 
		/// <summary>
		/// Represents a specification for a software application, <c>null</c> if the application is undefined
		/// </summary>
		[JsonPropertyName("specification")]
		public required SdmSoftwareSpecification? Specification { get; init; }

		/// <summary>
		/// Dependencies of another library with the specified <c>Id</c>
		/// </summary>
		[JsonPropertyName("dependencyIds")]
		public required string[]? DependencyIds { get; init; }

		/// <summary>
		/// Interface to a peripheral specification instance that is not dependent on its software provider
		/// </summary>
		[JsonPropertyName("peripheralInstanceId")]
		public string? PeripheralInstanceId { get; init; }
		#endregion Properties 
	}
}
