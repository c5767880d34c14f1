/*
 * Builds HarnessParametersCollector maps for components, documents and canvas objects, and
 * resolves their values. For a component, the real parameters come first, then virtual entries are
 * added for the comment, description, library data, component kind and implementation models. An
 * existing entry with one of those names is kept and only marked virtual. Document and object
 * parameters receive project-level override values before being added. Formula evaluation runs
 * only when some value is a formula, tries the fast evaluator and falls back to the full one. The
 * length helpers turn internal integer lengths into strings in the document's unit.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Layer2Base.Utils.SpecialStrings;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Har.Core.Interfaces;
using Rt_Schematic;
using RT_Workspace;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melnotro.Edp.Classes.Utils;

namespace Melnotro.Har.Core.Utils
{
    public static class HarnessParametersUtils
    {
		/// <summary>
		/// These names are checked on the component itself before UpdateLengthParameters falls back
		/// to pin parameters.
		/// </summary>
		private static readonly string[] LengthParameterNames = new[] { "PullOffLength", "StripLength" };

		public static HarnessParametersCollector GetParametersFromComponent(this IHarnessParametrizedVaultItem component, TObjectId ownerType)
		{
			var componentParametersCollector = new HarnessParametersCollector(ownerType);

			if (component.Parameters is not null)
			{
				foreach (var parameter in component.Parameters)
				{
					var parameterName = parameter.Name;
					componentParametersCollector.TryAdd(parameterName,
						new HarnessParameterInfo(parameter, "Designator".Equals(parameterName, StringComparison.OrdinalIgnoreCase)));
				}
			}

			// After this step a Comment entry is always present. Either it is built from
			// CommentParameter, or a real parameter named Comment is kept and marked virtual.
			if (!componentParametersCollector.Map.TryGetValue("Comment", out var commentParameter))
			{
				commentParameter = new HarnessParameterInfo(component.CommentParameter, true);
				componentParametersCollector.AddOrUpdate("Comment", commentParameter);
			}
			else
				commentParameter.SetIsVirtual(true);

			AddVirtualParameter(componentParametersCollector, "Description", component.ComponentDescription);
			AddVirtualParameter(componentParametersCollector, "Library Reference", component.DesignItemId);

			var sourceLibraryName = component.SourceLibraryName;
			// Library name, database table name and implementation entries pass allowLibSync
			// false; the other virtual entries keep the default of true.
			AddVirtualParameter(componentParametersCollector, "Library Name", component.SourceLibraryName, allowLibSync: false);
			if (FileExtensionsHelper.IsDbLibraryFile(sourceLibraryName))
			{
				AddVirtualParameter(componentParametersCollector, "Database Table Name", component.DatabaseTableName, allowLibSync: false);
			}

			// ComponentKind must be a valid key into cComponentKinds, or the lookup fails before
			// the collector is returned.
			AddVirtualParameter(componentParametersCollector, "Component Kind",
				RT_Workspace.Consts.cComponentKinds[component.ComponentKind]);

			if (component.Implementations is not null)
			{
				foreach (var implementation in component.Implementations)
				{
					// Entries are keyed by model type. If two implementations share a model type,
					// the second only marks the first entry virtual, and its model name is
					// dropped.
					AddVirtualParameter(componentParametersCollector, implementation.ModelType, implementation.ModelName, allowLibSync: false);
				}
			}

			return componentParametersCollector;
        }

        public static HarnessParametersCollector GetParametersFromDocument(
			HarnessDocument document,
			HarnessProject project)
        {
			// The collector's owner id comes from the document's data object, not from the
			// project.
			var documentParametersCollector = new HarnessParametersCollector(document.DataObject.GetObjectID());

			foreach (var parameter in document.Parameters)
			{
				var paramInfo = new HarnessParameterInfo(parameter, false);

				// If the document level parameter has special override value set in the project options - use that value
				if (TryGetParameterOverrideValue(parameter, document, project, out var overrideValue))
				{
					paramInfo.SetValue(overrideValue);
				}
				
				documentParametersCollector.TryAdd(parameter.Name, paramInfo);
			}

			// Add special parameters available for documents
			AddVirtualParameter(documentParametersCollector, "Application_BuildNumber",
				SpecialApplicationParameters.GetApplicationBuildNumber(project.SpecialStringResolver));

			// ProjectName starts with an empty value. If a document parameter named ProjectName
			// already exists, that entry is only marked virtual and keeps its value.
			AddVirtualParameter(documentParametersCollector, "ProjectName", string.Empty);

			// Override value of runtime parameter if it is set in document parameters
			if (documentParametersCollector.Map.TryGetValue("ProjectName", out var projectNameParam)
				&& TryGetParameterOverrideValue(
					projectNameParam.Name,
					projectNameParam.Description,
					document,
					project,
					out string projectNameOverride))
			{
				// This also runs for the newly added empty entry, so a special document override
				// is the only way it gets a value. Its description is empty, so the Rule fallback
				// cannot apply.
				projectNameParam.SetValue(projectNameOverride);
			}

			return documentParametersCollector;
        }

		public static HarnessParametersCollector GetEvaluatedParametersFromObject(
			this IEnumerable<HarnessParameter> parameters,
			CoreCanvasObject parameterOwnerObject, 
			IProjectAdapter projectAdapter)
		{
			// The owning document is found by the object's document file path. It drives both the
			// override lookup and the formula evaluation below.
			var parameterOwnerDocument = projectAdapter.Project.GetDocumentByFilePath(parameterOwnerObject.GetOwnerDocumentFilePath());
			var parametersCollector = new HarnessParametersCollector(parameterOwnerObject.DataObject.GetObjectID());
			foreach (var parameter in parameters)
			{
				var paramInfo = new HarnessParameterInfo(parameter, false);

				// If the document level parameter has special override value set in the project options - use that value
				if (TryGetParameterOverrideValue(parameter, parameterOwnerDocument, projectAdapter.Project, out var overrideValue))
				{
					paramInfo.SetValue(overrideValue);
				}
				
				parametersCollector.TryAdd(parameter.Name, paramInfo);
			}
			// Evaluation runs after the overrides are applied, so formulas see the overridden
			// values rather than the stored ones.
			EvaluateParameterValues(parametersCollector, parameterOwnerDocument, projectAdapter);
			return parametersCollector;
		}

        /// <summary>
        /// This overload only unpacks Project and ProjectOptions from the adapter and forwards to
        /// the extension overload.
        /// </summary>
        public static void EvaluateParameterValues(HarnessParametersCollector parametersCollector, HarnessDocument document, IProjectAdapter projectAdapter, Dictionary<string, string> additionalParameters = null)
		{
			EvaluateParameterValues(parametersCollector, document, projectAdapter.Project, projectAdapter.ProjectOptions, additionalParameters);
		}

		public static void EvaluateParameterValues(this HarnessParametersCollector parametersCollector, HarnessDocument document, 
			IHarnessProject project, IHarnessProjectOptions projectOptions, Dictionary<string, string> additionalParameters = null)
		{
			// Check if parameters collection contains formulas
			if (!parametersCollector.Map.Values.Any(p => FormulasUtils.IsFormulaString(p.Value)))
				return;

			// Check if it can be evaluated with the fast evaluator
			if (FastFormulaEvaluatorUtils.EvaluateFast(parametersCollector))
				return; // Evaluated OK using the fast evaluator

			// The full evaluator is reached only when a formula exists and the fast evaluator
			// returned false. Its provider also receives the document, project options and any
			// extra name/value pairs.
			var parametersUpdater = new HarnessCompilationParametersProvider(parametersCollector, document, project, projectOptions, additionalParameters);
			FormulaEvaluatorUtils.Evaluate(parametersUpdater);
		}

		/// <summary>
		/// If the name already exists, its value is left untouched and the entry is just marked
		/// virtual. Otherwise a new entry holds the given value with empty strings in the other
		/// text fields.
		/// </summary>
		private static void AddVirtualParameter(HarnessParametersCollector parametersCollector, string virtualParameterName, string virtualParameterValue, bool allowLibSync = true)
        {
			if (!parametersCollector.Map.TryGetValue(virtualParameterName, out var virtualParameter))
			{
				virtualParameter = new HarnessParameterInfo(virtualParameterName, string.Empty, virtualParameterValue,
					string.Empty, string.Empty, false, true, allowLibSync, true);
				parametersCollector.AddOrUpdate(virtualParameterName, virtualParameter);
			}
			else
				virtualParameter.SetIsVirtual(true);
        }

        public static bool TryGetParameterOverrideValue(HarnessParameter parameter, HarnessDocument document, IHarnessProject project, out string parameterOverrideValue)
        {
	        return TryGetParameterOverrideValue(parameter.Name, parameter.Description, document, project,
		        out parameterOverrideValue);
        }

        /// <summary>
        /// Lookup order: a match from SpecialDocumentParameters wins. If none, a parameter named
        /// Rule (any case) uses its description. Otherwise the result is empty and false. A found
        /// but empty value also returns false, so a Rule with description "" is not treated as an
        /// override.
        /// </summary>
        public static bool TryGetParameterOverrideValue(string parameterName, string parameterDescription, HarnessDocument document,
				IHarnessProject project, out string parameterOverrideValue)
		{
			if (SpecialDocumentParameters.TryGetParameterOverrideValue(
					parameterName, document.FilePath, project.ProjectFilePath, out parameterOverrideValue))
				return parameterOverrideValue.Length != 0;
			else
			{
				if (parameterName.Equals("Rule", StringComparison.OrdinalIgnoreCase))
				{
					parameterOverrideValue = parameterDescription;
					return parameterOverrideValue.Length != 0;
				}
			}
			parameterOverrideValue = string.Empty;
			return false;
		}
		
		/// <summary>
		/// If either component length parses as an integer, the values found are converted in place
		/// and the pins are ignored. Otherwise the first StripLength and the first PullOffLength
		/// across all pins are added. NumberStyles.Any accepts group separators, so "1,000" parses
		/// as 1000.
		/// </summary>
		public static void UpdateLengthParameters(HarnessParametersCollector parameterAdapters, 
			HarnessDocument document, HarnessComponentBase component)
		{
			var calculateParameters = true;
			foreach (var lengthParameterName in LengthParameterNames)
			{
				if (parameterAdapters.Map.TryGetValue(lengthParameterName, out var param) 
					&& long.TryParse(param.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var intLength))
				{
					calculateParameters = false;
					var lengthStringInDocUnits = HarnessUnitConverter
						.InternalToHarnessUnitString(intLength, document.LengthUnit);
					param.SetValue(lengthStringInDocUnits);
				}
			}
            if (calculateParameters)
			{
				// Pin parameters are flattened in pin order, so the first pin that has a name
				// wins, compared without case.
				var pinParameters = component.HarnessPins.SelectMany(pin => pin.Parameters).ToArray();
                AddLengthParameter(parameterAdapters, document, 
					pinParameters.FirstOrDefault(param => param.Name.Equals("StripLength", StringComparison.OrdinalIgnoreCase)));
                AddLengthParameter(parameterAdapters, document, 
                    pinParameters.FirstOrDefault(param => param.Name.Equals("PullOffLength", StringComparison.OrdinalIgnoreCase)));
            }
		}

        /// <summary>
        /// A missing or non-integer pin value adds nothing. Otherwise the entry is stored under the
        /// pin parameter's own name and replaces any entry with that key.
        /// </summary>
        private static void AddLengthParameter(HarnessParametersCollector parameterAdapters, HarnessDocument document, HarnessParameter parameter)
        {
	        if (parameter is not null
	            && long.TryParse(parameter.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out var intLength))
	        {
		        var lengthStringInDocUnits = HarnessUnitConverter
			        .InternalToHarnessUnitString(intLength, document.LengthUnit);
		        parameterAdapters.AddOrUpdate(parameter.Name, new HarnessParameterInfo(parameter.Name, lengthStringInDocUnits));
	        }
        }
	}
}
