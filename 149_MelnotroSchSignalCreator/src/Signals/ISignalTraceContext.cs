using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;

namespace Melnotro.Sch.SignalCreator.Signals
{
	/// <summary>
	/// Shared state for signal tracing: the project, its options, its hierarchy and annotation
	/// data, naming providers and object collectors.
	/// </summary>
	public interface ISignalTraceContext
	{
		ProjectData Project { get; }

		ProjectOptions ProjectOptions { get; }

		/// <summary>
		/// Returns the hierarchy mode used when the project is compiled.
		/// </summary>
		TFlattenMode HierarchyModeForCompile { get; }

		/// <summary>
		/// Returns the provider of naming functions.
		/// </summary>
		NamingFunctionsProvider NamingFunctionsProvider { get; }

		/// <summary>
		/// Returns the provider of naming functions with some naming functions disabled.
		/// </summary>
		NamingFunctionsProvider NamingFunctionsWithDisabledProvider { get; }

		ProjectStructure Structure { get; }

		ProjectHierarchies Hierarchies { get; }

		Annotations Annotations { get; }

		IOriginalProjectProvider OrigProjectProvider { get; }

		ProjectScopeObjectsCollector ProjectScopeObjectsCollector { get; }

		LocalPowerObjectsCollector LocalPowerObjectsCollector { get; }

		DifferentialPairNameResolver DifferentialPairNameResolver { get; }
	}
}
