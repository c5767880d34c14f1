using SDF = SDFInterfaces;

namespace Melnotro.SimData.DocumentViews.ViewModels
{
    internal partial class SimDataViewModel
    {
        /// <summary>
        /// The X axis scale mode and log base of the chart the wave is plotted on (the cursors' X
        /// values are in that axis's units).
        /// </summary>
        private static void GetXAxisScaleModeForWave(SDF.IPlottedWave wave, out BasicTypes.TScaleMode scaleMode, out int logBase)
        {
            var chart = wave.GetProperty_ParentChart();
            scaleMode = chart.GetProperty_XScaleMode();
            logBase = chart.GetProperty_LogScaleBase();
        }
    }
}
