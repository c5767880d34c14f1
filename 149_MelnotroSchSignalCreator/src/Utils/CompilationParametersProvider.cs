/*
 * Supplies parameters for a schematic compilation by layering a shared ParametersCollector over
 * the base SchematicParametersProvider. When the collector's owner is not a sheet,
 * FillDocumentParameters emits the schematic's own parameters, preferring override values. When
 * ShowRecursiveParameters is set, empty or asterisk values fall back to project parameters. For a
 * sheet owner it emits nothing and only writes those project fallbacks into the collector.
 * FillObjectParameters then emits the collector's entries, and ApplyResults writes calculated
 * values back into them, so the collector is the state linking all three.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Data.Project.Project;

namespace Melnotro.Sch.SignalCreator.Utils;

public class CompilationParametersProvider : SchematicParametersProvider
{
    private readonly ParametersCollector parametersCollector;
    
    /// <summary>
    /// Passes null as the base's first argument and keeps the collector in its own field.
    /// </summary>
    public CompilationParametersProvider(ParametersCollector parametersCollector, ProjectData projectData, SchematicData schematicData,
        HierarchyPath hierarchyPath, ProjectOptions projectOptions, Annotations annotations, ProjectVariant variant,
        IReadOnlyDictionary<string, string> additionalParameters, IOriginalProjectProvider origProjectProvider) : base(null,
        projectData, schematicData, hierarchyPath, projectOptions, annotations, variant, additionalParameters,
        origProjectProvider)
    {
        this.parametersCollector = parametersCollector;
    }

    public override void FillDocumentParameters(Action<string, string, int> parametersConsumer)
    {
        // Non-sheet owners emit parameters directly, while sheet owners only patch collector
        // entries.
        if (parametersCollector.OwnerType != Rt_Schematic.TObjectId.eSheet)
        {
            foreach (var parameter in SchematicData.Parameters)
            {
                if (ParameterUtils.TryGetParameterOverrideValue(parameter, SchematicData, HierarchyPath, 
                        parametersCollector.CompilationType, Annotations, out var value))
                {
                    CollectParameter(parametersConsumer, parameter.Name, value, 2);
                }
                else
                {
                    var parameterValue = parameter.Value;
                    if ( ShowRecursiveParameters)
                    {
                        // For example, a parameter whose value is "*" while a project parameter of
                        // the same name exists is emitted with the project's value. Without such a
                        // project parameter, the empty or asterisk value is emitted unchanged.
                        if (string.IsNullOrEmpty(parameterValue) || parameterValue.IsAsterisk())
                        {
                            if (ProjectParameters.TryGetValue(parameter.Name, out string? foundValue))
                            {
                                parameterValue = foundValue;
                            }
                        }
                    }
                    
                    CollectParameter(parametersConsumer, parameter.Name, parameterValue, 2);
                }
            }
        }
        else if (ShowRecursiveParameters)
        {
            foreach (var parameter in SchematicData.Parameters)
            {
                // Only names already present in the collector's Map are updated, and any other
                // schematic parameter is skipped.
                if (parametersCollector.Map.TryGetValue(parameter.Name, out var parameterInfo))
                {
                    if (string.IsNullOrEmpty(parameterInfo.RawValue) || parameterInfo.RawValue.IsAsterisk())
                    {
                        if (ProjectParameters.TryGetValue(parameter.Name, out string? foundValue))
                        {
                            parameterInfo.SetValue(foundValue);
                            parametersCollector.AddOrUpdate(parameter.Name, parameterInfo);
                        }
                    }
                }
            }
        }
    }

    public override void FillObjectParameters(Action<string, string, int> parametersConsumer)
    {
        foreach (var keyValuePair in parametersCollector.Map)
        {
            // An asterisk raw value is emitted as-is unless an override exists, in which case the
            // resolved Value is emitted instead.
            var isAsterisk = keyValuePair.Value.RawValue.IsAsterisk() && !keyValuePair.Value.HasOverrideValue();
            var parameterName = keyValuePair.Key;
            var parameterValue = isAsterisk ? keyValuePair.Value.RawValue : keyValuePair.Value.Value;
            CollectParameter(parametersConsumer, parameterName, parameterValue, 5);
        }
    }

    public override void ApplyResults(IReadOnlyDictionary<string, string> calculatedParameters)
    {
        foreach (var parameter in calculatedParameters)
        {
            // Names missing from Map are ignored. A calculated value that differs from RawValue
            // only in letter case leaves the entry untouched.
            if (parametersCollector.Map.TryGetValue(parameter.Key, out var info) && !info.RawValue.Equals(parameter.Value,
                    StringComparison.OrdinalIgnoreCase))
            {
                info.SetValue(parameter.Value);
            }
        }
    }
}
