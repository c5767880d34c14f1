/*
 * Builds the full parameter map for a part. GetParametersFromPart fills a ParametersCollector in
 * stages. It adds the part's own parameters first, then virtual parameters derived from the
 * component data and its simulation models. Last come parameters from parameter sets reached
 * through blankets on the part and through parent sheet symbols along the hierarchy path. A
 * virtual parameter is created only when no entry of that name exists; otherwise the existing
 * entry is only flagged virtual.
 */
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FileExtensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.InterfaceProviders;
using Melnotro.Sch.Core.Utils.Part;
using Melnotro.Sch.DataModel.Hierarchy.Extensions;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.ModelUtils
{
	public static class PartInfoUtils
	{
		public static ParametersCollector GetParametersFromPart(this Part part, HierarchyPath hierarchyPath, ProjectData project)
		{
			ParametersCollector parametersCollector = new ParametersCollector(TObjectId.eParameter, project);

			// Collect directly connected or overridden parameters.
			foreach (var actualParameter in part.Parameters)
			{
				var parameterName = actualParameter.Name;
				// The match ignores case, so "designator" or "DESIGNATOR" is also flagged as the
				// designator parameter.
				var isDesignatorName = "Designator".Equals(parameterName, System.StringComparison.OrdinalIgnoreCase);
				parametersCollector.TryAdd(parameterName, new ParameterInfo(actualParameter, isDesignatorName));
			}

			// Create virtual parameters which have not been added via directly connected or overridden parameter.
			// Create virtual parameters for Comment and show Comment always in annotation form.
			if (!parametersCollector.Map.TryGetValue("Comment", out var commentParameterInfo))
			{
				// When the part has no Comment parameter, one is built from the part's comment
				// text and marked virtual, so Comment is always present.
				commentParameterInfo = new(part.GetComment(), isVirtual: true);
				parametersCollector.AddOrUpdate("Comment", commentParameterInfo);
			}
			else
			{
				// A Comment parameter from the part keeps its own value; only its virtual flag is
				// set.
				commentParameterInfo.SetIsVirtual(true);
			}

			var schDataComponent = part.SchData;

			AddVirtualParameter(parametersCollector, "Description", schDataComponent.GetComponentDescription());
			AddVirtualParameter(parametersCollector, "Library Reference", schDataComponent.GetDesignItemId());
			var sourceLibraryName = schDataComponent.GetSourceLibraryName();
			// Library Name and the database table entry are created with allowLibSync false,
			// unlike Description, Library Reference, Component Kind and the default.
			AddVirtualParameter(parametersCollector, "Library Name", sourceLibraryName, allowLibSync: false);
			// The table-name entry is only added when the source library name is a database
			// library file.
			if (FileExtensionsHelper.IsDbLibraryFile(sourceLibraryName))
			{
				// Used only for display purposes. We don't support refreshing this parameter.
				AddVirtualParameter(parametersCollector, "Database Table Name", schDataComponent.GetDatabaseTableName(), allowLibSync: false);
			}
			// The numeric component kind is turned into its text by indexing the cComponentKinds
			// table.
			AddVirtualParameter(parametersCollector, "Component Kind", RT_Workspace.Consts.cComponentKinds[schDataComponent.GetComponentKind()]);

			var modelTypes = IoCProvider.Resolve<IModelTypesProvider>().GetModelTypes();
			// Adds one virtual parameter per model type from the IoC-resolved provider, named by
			// modelNameParameter. A component with no current implementation for that model gets
			// an empty value.
			foreach (var (modelName, modelNameParameter) in modelTypes)
			{
				var simulationModel = Layer1Utils.GetCurrentImplementation(schDataComponent, modelName);
				var simulationModelName = simulationModel?.GetModelName() ?? string.Empty;
				AddVirtualParameter(parametersCollector, modelNameParameter, simulationModelName ?? string.Empty, allowLibSync: false);
			}

			// Regular and virtual parameters have been collected.
			// Lastly, collect any parameters from Parameter Sets connected to Blankets connected to the current part.
			foreach (var parameterSetParameter in GetParametersFromParameterSetsConnectedToPartBlankets(part, hierarchyPath, project))
			{
				// Exclude Directive parameters.
				if (ParameterUtils.IsDirectiveParameterName(parameterSetParameter.Name))
				{
					continue;
				}
				// Parameter-set entries go in through TryAdd, after the part's own and virtual
				// parameters are already in the collector.
				parametersCollector.TryAdd(parameterSetParameter.Name, new ParameterInfo(parameterSetParameter));
			}

			return parametersCollector;
		}

		/// <summary>
		/// Lazily yields parameters from two sources. First come parameter sets among each
		/// blanket's directive objects, for the blankets listed on the part. Then come parameter
		/// sets collected from parent sheet symbols along hierarchyPath. Blanket or directive ids
		/// that do not resolve to the expected type are skipped.
		/// </summary>
		public static IEnumerable<Parameter> GetParametersFromParameterSetsConnectedToPartBlankets(this Part part,
			HierarchyPath hierarchyPath, ProjectData project)
		{
			var schematic = part.GetSchematic(project);

			foreach (var blanketId in part.GetBlanketsIds())
			{
				var blanket = schematic.GetObject<Blanket>(blanketId);
				if (blanket == null)
				{
					continue;
				}

				foreach (var directiveObjectId in blanket.GetDirectiveObjectsIds())
				{
					var parameterSet = schematic.GetObject(directiveObjectId) as ParameterSet;
					if (parameterSet == null)
					{
						continue;
					}

					foreach (var parameter in parameterSet.Parameters)
					{
						yield return parameter;
					}
				}
			}

			// Also collect parameters of Parameter Set directives from parent SheetSymbols.
			var allCurrentSchematicsObjects = SchematicObjectPool.GetList<ObjectInfo>();
			// The using scope belongs to the iterator, so the pooled list is returned when
			// enumeration ends or the enumerator is disposed, as foreach does.
			using var __ = ListReturnScope.For(allCurrentSchematicsObjects);

			HierarchyUtils.CollectDirectiveObjectsFromParentSheetSymbols<ParameterSet>(hierarchyPath, project.Schematics,
				allCurrentSchematicsObjects);

			foreach (var objectInfo in allCurrentSchematicsObjects)
			{
				// Values are cast straight to ParameterSet because the collector was asked only
				// for that type.
				foreach (var parameter in ((ParameterSet)objectInfo.Value).Parameters)
				{
					yield return parameter;
				}
			}
		}

		/// <summary>
		/// Adds a virtual parameter only when the name is absent. An existing parameter keeps its
		/// value and lib-sync setting and is just flagged virtual. For example, a part that already
		/// has a Description parameter keeps its own text.
		/// </summary>
		private static void AddVirtualParameter(ParametersCollector parametersCollector, string virtualParameterName, string virtualParameterValue, bool allowLibSync = true)
		{
			if (!parametersCollector.Map.TryGetValue(virtualParameterName, out var parameterInfo))
			{
				parameterInfo = new ParameterInfo(name: virtualParameterName,
													configurationName: string.Empty,
													rawValue: virtualParameterValue,
													uniqueId: string.Empty,
													description: string.Empty,
													isVirtual: true,
													allowLibSync: allowLibSync,
													isVisible: true);
				parametersCollector.AddOrUpdate(virtualParameterName, parameterInfo);
			}
			else
			{
				parameterInfo.SetIsVirtual(true);
			}
		}
	}
}
