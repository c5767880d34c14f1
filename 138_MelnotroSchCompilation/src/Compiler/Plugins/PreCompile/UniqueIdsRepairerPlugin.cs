/*
 * Applies the unique-id mappings that the project container returns for the current project
 * version. It fixes the annotations, rebuilds the hierarchies from the fixed annotations, fixes
 * the variations against those hierarchies, and registers notifications about the fixes.
 * Annotations come first because the variation fix takes the hierarchies built from them.
 * Hierarchies, variants and annotations are written to the result on every call, and the method
 * returns true.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile
{
	using System.Collections.Generic;
	using Core.Design;
	using Core.Model.ConsistencyStrategy;
	using Data.Project.Project;
	using PluginsUtils;
	using SignalCreator.Project;
	using SignalCreator.ProjectUtils;
	using ProjectOptions = Data.Project.Project.ProjectOptions;

	public class UniqueIdsRepairerPlugin : OneTimeRunPreCompilerPlugin
	{
		public override string Name => "UniqueIdsRepairer";

		protected override bool ExecuteInternal(PreCompilerPluginsInput input, PreCompilerPluginsResult result)
		{
			var project = input.Project;
			var hierarchies = input.Hierarchies;
			var projectOptions = input.ProjectOptions;
			var projectContainer = input.ProjectContainer;
			IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdsMappingsMap = projectContainer.TakeUniqueIdMappingsMap(project.Version);
			if (uniqueIdsMappingsMap.Count > 0)
			{
				var projectStructure = input.ProjectStructure;
				var actualAnnotations = AnnotationsConsistencyStrategy.FixAnnotations(
					project,
					projectStructure,
					hierarchies,
					input.Annotations,
					uniqueIdsMappingsMap,
					projectContainer);
				// Only a non-null result replaces the container's annotations and triggers the
				// hierarchy rebuild.
				if (actualAnnotations is not null)
				{
					projectContainer.Annotations = actualAnnotations;
					hierarchies = HierarchyBuilder.Build(project, projectStructure, projectOptions, actualAnnotations);
				}

				var actualVariations = VariationsConsistencyStrategy.FixVariations(
					project,
					projectStructure,
					hierarchies,
					input.ProjectVariants,
					uniqueIdsMappingsMap,
					projectContainer);
				if (actualVariations is not null)
				{
					projectContainer.SetProjectVariants(actualVariations, requestCompilation: false);
				}

				project.RegisterNotificationsRelatedToUniqueIdsFixes(uniqueIdsMappingsMap, projectContainer);
			}

			// Without mappings, these are the input hierarchies and the container's current
			// variants and annotations.
			result.Hierarchies = hierarchies;
			result.ProjectVariants = projectContainer.Variants;
			result.Annotations = projectContainer.Annotations;
			return true;
		}
	}
}
