using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.ModelUtils;

/// <summary>
/// Static helpers used while compiling a schematic to turn component parameters into evaluated
/// parameter infos.
/// </summary>
public static class GeneratorsUtils
{
    /// <summary>
    /// Collects the given parameters into a parameter collector, skipping any parameters whose names are in the specified collection of parameter names to ignore,
    /// evaluates them in the context of the schematic's project and sorts them in lexicographical order using an alphanumeric comparer.
    /// </summary>
    /// <param name="parameters">The collection of parameters to process.</param>
    /// <param name="ownerType">The type of object that owns the parameters, used for parameter evaluation contexts.</param>
    /// <param name="schematic">The schematic associated with the parameters, used for parameter resolution.</param>
    /// <param name="parametersCollector">
    /// An optional collector for parameter information. If not provided, a new collector is created. This collector is used to get parameter info and store preprocessed parameter values.
    /// </param>
    /// <param name="namesOfParametersToIgnore">
    /// An array of parameter names to exclude from the results. If null, no parameters are excluded.
    /// </param>
    /// <returns>
    /// The evaluated parameter infos, sorted by name using an alphanumeric sorting and then by unique id,
    /// excluding any parameters whose names are in the ignore list and the "Designator" parameter.
    /// </returns>
    public static IEnumerable<ParameterInfo> GetEvaluatedAndSortedParameterInfos(IEnumerable<Parameter> parameters, Rt_Schematic.TObjectId ownerType, 
        SchematicData schematic, ParametersCollector? parametersCollector = null, string[]? namesOfParametersToIgnore = null)
    {
        // A caller-supplied collector keeps what it already holds, so its entries are evaluated
        // and returned together with the given parameters.
        parametersCollector = parametersCollector ?? new ParametersCollector(ownerType, CompilationType.ePhysical);
            
        foreach (var parameter in parameters)
        {
            // Names are matched exactly with Contains, so an ignore entry that differs only in
            // case does not exclude the parameter.
            if (namesOfParametersToIgnore is null || namesOfParametersToIgnore.Contains(parameter.Name) is false)
            {
                // TryAdd keeps the first parameter added under a name, so a later duplicate name,
                // or one already in the collector, is dropped.
                parametersCollector.TryAdd(parameter.Name,
                    new ParameterInfo(parameter.Name, string.Empty, parameter.Value,
                        parameter.GetUniqueId(), string.Empty, false, false, true, true));
            }
        }
            
        var project = schematic.GetProject();
        var projectOwner = project?.Owner;
        // Without a project or project owner, formulas are not evaluated and the infos are
        // returned with their collected values.
        if (projectOwner is not null)
        {
            FormulaEvaluatorUtils.Evaluate(new SignalCreator.Utils.CompilationParametersProvider(parametersCollector, project, schematic, SignalCreator.Project.HierarchyPath.Empty, projectOwner.ProjectOptions, projectOwner.Annotations, null, null, projectOwner));
        }

        // Designator is always left out, matched ignoring case; names sort naturally, so "R2"
        // comes before "R10", and the unique id breaks ties.
        foreach (ParameterInfo paramInfo in parametersCollector.Map.Values.Where(paramInfo => !paramInfo.Name.EqualsIgnoreCase("Designator")).OrderBy(paramInfo => paramInfo.Name, AlphaNumericComparatorFast.Instance).ThenBy(paramInfo => paramInfo.UniqueId))
            yield return paramInfo;
    }
}
