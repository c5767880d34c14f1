/*
 * Static helpers for the simulation views. One reports a named UI feature to the client's
 * analytics monitor under a fixed dashboard category. Four read-only flags say whether optional
 * simulation features are on. The flags are set once, when the class is first initialized, so
 * later option changes are not picked up.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using DevExpress.Xpf.Bars;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;
using SDFReader;
using System.Windows;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    public static class Utils
    {
        public static void TrackUserInterfaceFeature(string feature)
        {
            DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor().TrackFeature($"Simulation.UI.Dashboard", feature);
        }

        /// <summary>
        /// True only when the product feature is on, the internal option exists and it reads true;
        /// OptionExists comes first, so an absent option gives false without being read.
        /// </summary>
        public static bool MeasurementEnabledOption { get; } = EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MeasurementsEnabled() && DXP.GlobalVars.Client.GetInternalOptions().OptionExists("Simulation.Measurements") && DXP.GlobalVars.Client.GetInternalOptions().ReadBoolean("Simulation.Measurements");
        public static bool InteractiveProbesEnabledOption { get; } = DXP.GlobalVars.Client.GetInternalOptions().OptionExists("Simulation.InteractiveProbes") && DXP.GlobalVars.Client.GetInternalOptions().ReadBoolean("Simulation.InteractiveProbes");
        /// <summary>
        /// Unlike the other flags, this depends only on the product feature, with no internal
        /// option.
        /// </summary>
        public static bool StressEnabledOption { get; } = EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().StressEnabled();

        public static bool SParametersEnabledOption { get; } = DXP.GlobalVars.Client.GetInternalOptions().OptionExists("Simulation.SParametersAnalysis") && DXP.GlobalVars.Client.GetInternalOptions().ReadBoolean("Simulation.SParametersAnalysis");
    }
}
