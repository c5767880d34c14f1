/*
 * Helpers that decide how schematic parameters are treated during compilation. They provide
 * override values for certain document parameters, tell which names are directive parameters and
 * which may be varied, and build the special-string parameters exposed for evaluation. All name
 * comparisons are case-insensitive.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Utils.SpecialStrings;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using static RT_Workspace.Consts;
using static Rt_EDMS.Consts;

namespace Melnotro.Sch.SignalCreator.Utils;

public static class ParameterUtils
{
    /// <summary>
    /// Returns true only with a non-empty value. Rules are tried in order: special document
    /// parameters, then Rule taking the parameter's description, then SheetNumber from an
    /// annotation during logical compilation only.
    /// </summary>
    public static bool TryGetParameterOverrideValue(Parameter parameter, SchematicData schematic, HierarchyPath hierarchyPath,
        CompilationType parameterType, Annotations annotations, out string parameterOverrideValue)
    {
        var parameterName = parameter.Name;
        // Once the special-document lookup claims the name, its answer is final; an empty value
        // returns false without trying the later rules.
        if (SpecialDocumentParameters.TryGetParameterOverrideValue(parameterName, schematic.GetFilePath(), schematic.GetProject().ProjectFilePath,
                out parameterOverrideValue))
            return parameterOverrideValue.Length != 0;

        if (parameterName.Equals("Rule", StringComparison.OrdinalIgnoreCase))
        {
            parameterOverrideValue = parameter.Description;
            return parameterOverrideValue.Length != 0;
        }

        if (parameterName.Equals("SheetNumber", StringComparison.OrdinalIgnoreCase))
            if (parameterType is CompilationType.eLogical)
                if (annotations.TryGetSheetNumberAnnotation(schematic.GetFileName(), hierarchyPath, out var sheetNumber))
                {
                    parameterOverrideValue = sheetNumber;
                    return true;
                }

        // On false the out value is reset to empty, not left from an earlier attempt.
        parameterOverrideValue = string.Empty;
        return false;
    }

    public static bool IsDirectiveParameterName(string parameterName)
    {
        return "Rule".Equals(parameterName,
            StringComparison.OrdinalIgnoreCase) ||
               "ClassName"
                   .Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               "CompClassName"
                   .Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               "DifferentialPair"
                   .Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               "DifferentialPairClassName"
                   .Equals(parameterName, StringComparison.OrdinalIgnoreCase);
    }

    public static bool CanParameterBeVaried(string parameterName)
    {
        // System parameter names are fixed, except Comment, Description and Footprint; any
        // non-system name may be varied.
        return !cSystemParameterNames.Values.Contains(parameterName, StringComparer.OrdinalIgnoreCase) ||
               "Comment".Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               "Description".Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               "Footprint".Equals(parameterName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Lazy iterator: nothing, including the thread check, runs until the caller enumerates.
    /// Results come in this order: build number, EDM special strings, configuration and variant,
    /// then version-control values.
    /// </summary>
    public static IEnumerable<KeyValuePair<string, string>> CollectSpecialStringsParameters(ProjectData project,
        SchematicData schematic, IOriginalProjectProvider origProjectProvider, IReadOnlyDictionary<string, string> parameters)
    {
        yield return new KeyValuePair<string, string>("Application_BuildNumber",
            SpecialApplicationParameters.GetApplicationBuildNumber(project.SpecialStringResolver));
        foreach (var specialStr in cEDM_SpecialStrings.Values)
            yield return new KeyValuePair<string, string>(specialStr,
                SpecialApplicationParameters.GetEDMSpecialStringValue(specialStr, project.SpecialStringResolver));

        // The original project is only queried on the main thread. Elsewhere, PCBConfigurationName
        // is absent and VariantName is always "[No Variations]".
        if (IoCProvider.Resolve<ISynchronizationContext>().IsMainThread())
        {
            yield return new KeyValuePair<string, string>("PCBConfigurationName",
                origProjectProvider.OriginalProject?.DM_GetDefaultConfigurationName() ?? string.Empty);
            yield return new KeyValuePair<string, string>("VariantName",
                origProjectProvider.OriginalProject?.DM_CurrentProjectVariant()?.DM_Description() ?? "[No Variations]");
        }
        else
        {
            yield return new KeyValuePair<string, string>("VariantName", "[No Variations]");
        }

        // Version-control parameters are fetched only when some supplied value mentions
        // "VersionControl_"; null values are ignored by this check.
        if (parameters.Values.Any(paramValue => paramValue is not null && paramValue.Contains("VersionControl_", StringComparison.OrdinalIgnoreCase)))
            foreach (var kv in SpecialVcsParameters.GetVcsParameters(schematic.GetFilePath(), project.ProjectFilePath, project.SpecialStringResolver))
                yield return kv;
    }
}
