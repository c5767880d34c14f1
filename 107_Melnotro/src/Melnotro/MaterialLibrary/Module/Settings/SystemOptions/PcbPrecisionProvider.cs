/*
 * Supplies the number of fractional digits, and the matching smallest step, for metric and
 * imperial units. Metric is fixed at 5 digits. Imperial is read once at construction from the PCB
 * options, with 3 as the default. Each step is 10 to the power of minus the digit count.
 */
using System;

using DXP;
using RT_ClientServerInterface;


// ReSharper disable once CheckNamespace
namespace Melnotro.MaterialLibrary.Module.Settings.SystemOptions
{
    public class PcbPrecisionProvider : IPrecisionProvider
    {
        public PcbPrecisionProvider(IOptionsManager optionsManager, string specialApplication)
        {
            Initialize(optionsManager, specialApplication);
        }

        public int MetricDigits { get; private set; }
        public int ImperialDigits { get; private set; }

        public double MetricAccuracy { get; private set; }
        public double ImperialAccuracy { get; private set; }

        void Initialize(IOptionsManager optionsManager, string specialApplication)
        {
            int defaultMetricFractionalDigits = 5;
            int defaultImperialFractionalDigits = 3;

            // Without an options manager the default of 3 stays. With one, the same default also
            // applies when the value is absent from ADVPCB.INI.
            if (optionsManager != null)
                defaultImperialFractionalDigits = optionsManager.GetOptionsReader("AdvPCB", "" + specialApplication + "\\ADVPCB.INI").ReadInteger("SystemOptions", "FractionalDigits_mil", defaultImperialFractionalDigits);

            SetFractionalDigits(RT_PCB.TUnit.eMetric, defaultMetricFractionalDigits);
            SetFractionalDigits(RT_PCB.TUnit.eImperial, defaultImperialFractionalDigits);
        }

        void SetFractionalDigits(RT_PCB.TUnit u, int digits)
        {
            switch (u)
            {
                case RT_PCB.TUnit.eMetric:
                    MetricDigits = digits;
                    // For example, 5 digits give 0.00001, and the imperial default of 3 gives
                    // 0.001.
                    MetricAccuracy = Math.Pow(10, -MetricDigits);
                    break;
                case RT_PCB.TUnit.eImperial:
                    ImperialDigits = digits;
                    ImperialAccuracy = Math.Pow(10, -ImperialDigits);
                    break;
                default:
                    // Only metric and imperial are handled, and Initialize passes only those two,
                    // so construction does not reach this branch.
                    throw new Exception("Unexpected Unit");
            }
        }
    }
}
