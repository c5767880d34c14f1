namespace Melnotro.Sch.Compilation.Model.SystemDataModel
{
	/// <summary>
	/// Provides language-neutral, context-dependent information about a set of libraries
	/// </summary>
	public class SdmSoftwareSpecification
	{
	}
}
