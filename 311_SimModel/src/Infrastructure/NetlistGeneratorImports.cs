using System.Reflection;

namespace SimModel.Infrastructure;

/// <summary>
/// Late-bound calls into the netlist generator (NetlistGenerator.dll of the mixed simulation's
/// extension folder, as the dashboard, 152, loads it); a generator that cannot be loaded leaves the
/// template as it is.
/// </summary>
public static class NetlistGeneratorImports
{
    /// <summary>Fills the template's @parameters from the dictionary.</summary>
    public static void ReplaceTemplateParameters(ref string template, Dictionary<string, string> parameters)
    {
        if (ReplaceTemplateParametersMethod?.Invoke(null, new object[] { template, parameters }) is string result)
        {
            template = result;
        }
    }

    private static Assembly? TryLoadAssembly(string path)
    {
        try
        {
            return Assembly.LoadFrom(path);
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static MethodInfo? ReplaceTemplateParametersMethod { get; } =
        TryLoadAssembly(DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroExtensions() + Melnotro.Simulation.Common.DocumentViews.SimulationConsts.MixedSimExtensionName + @"\NetlistGenerator.dll")
            ?.GetType("NetlistGenerator.ExportFunctions")?.GetMethod("ReplaceTemplateParameters");
}
