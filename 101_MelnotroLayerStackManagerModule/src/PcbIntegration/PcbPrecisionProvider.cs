/*
 * Holds process-wide fractional digit counts for metric and imperial units, along with the
 * matching accuracy step for each. The static constructor fills them once. Initialize keeps metric
 * at 5 digits. For imperial it reads the digit count from the host's PCB options when a client API
 * is available, and otherwise keeps 3. Both values pass through SetFractionalDigits, which sets
 * each digit count together with its accuracy of 10^-digits.
 */
using System;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public static class PcbPrecisionProvider
    {
        /// <summary>
        /// The static constructor runs Initialize before any property is first read, so readers
        /// never see the unset zero values.
        /// </summary>
        static PcbPrecisionProvider()
        {
            Initialize();
        }

        public static int MetricDigits
        {
            get; private set;
        }

        public static int ImperialDigits
        {
            get; private set;
        }

        public static double MetricAccuracy
        {
            get; private set;
        }

        public static double ImperialAccuracy
        {
            get; private set;
        }

        private static void Initialize()
        {
            const RT_PCB.TUnit DefaultMetricUnit = RT_PCB.TUnit.eMetric;
            const RT_PCB.TUnit DefaultImperialUnit = RT_PCB.TUnit.eImperial;

            const int defaultMetricDigits = 5;
            const int defaultImperialDigits = 3;
            
            var dxpClient = DXP.GlobalVars.Client;
            var clientApi = dxpClient?.GetClientAPI();

            var imperialDigits = defaultImperialDigits;

            // With no client or no client API, the imperial count stays at the default of 3.
            if (clientApi != null)
            {
                // retrieve PCB advanced option "FractionalDigits_mil"
                var options = dxpClient.GetOptionsManager().GetOptionsReader("AdvPCB", clientApi.SpecialFolder_MelnotroApplicationData() + "\\ADVPCB.INI");
                imperialDigits = options.ReadInteger("SystemOptions", "FractionalDigits_mil", imperialDigits);
            }

            SetFractionalDigits(DefaultMetricUnit, defaultMetricDigits);
            SetFractionalDigits(DefaultImperialUnit, imperialDigits);            
        }

        private static void SetFractionalDigits(RT_PCB.TUnit u, int digits)
        {
            switch (u)
            {
                case RT_PCB.TUnit.eMetric:
                    MetricDigits = digits;
                    // Accuracy is derived from the digit count; for example, 5 digits gives 10^-5
                    // = 0.00001, so both must be set here together.
                    MetricAccuracy = Math.Pow(10, -MetricDigits);
                    break;

                case RT_PCB.TUnit.eImperial:
                    ImperialDigits = digits;
                    ImperialAccuracy = Math.Pow(10, -ImperialDigits);
                    break;

                default:
                    // Only the metric and imperial units are handled; any other unit value throws.
                    throw new Exception("Unexpected Unit");
            }
        }
    }
}
