namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    /// <summary>The product edition the host runs as.</summary>
    internal static class ShellState
    {
        public static bool IsCircuitStudio => DXP.GlobalVars.Client?.ProductInfo()?.SupportsUIFeature("CircuitStudio", false) ?? false;
    }
}
