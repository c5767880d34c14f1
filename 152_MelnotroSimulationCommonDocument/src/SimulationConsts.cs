/*
 * Exposes two string settings that are read again from the product's simulation features on every
 * access.
 */
namespace Melnotro.Simulation.Common.DocumentViews;

public class SimulationConsts
{
    public static string MixedSimExtensionName =>
        EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MixedSimExtensionName();

    public static string SimulationGenericsLibraryPath =>
        EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().SimulationGenericsLibraryPath();
}
