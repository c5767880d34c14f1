/*
 * Holds the number of fractional digits, and the matching smallest step, for metric and imperial
 * values, read from the PCB options file in the application data folder. The static constructor
 * runs Initialize on the first use of any member, and only SetFractionalDigits sets the
 * properties, so the values don't change after that.
 */
using System;
using RT_PCB;
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public static class PcbPrecisionProvider
    {
        static PcbPrecisionProvider()
        {
            Initialize();
        }

        public static int MetricDigits { get; private set; }
        public static int ImperialDigits { get; private set; }

        public static double MetricAccuracy { get; private set; }
        public static double ImperialAccuracy { get; private set; }

        private static void Initialize()
        {
            const string advPcbIniFilename = "ADVPCB.INI";
            // Defaults of 3 digits are kept when there is no client or client API, and they are
            // passed to ReadInteger as fallbacks.
            var digits_mm = 3;
            var digits_mil = 3;

            var client = DXP.GlobalVars.Client;
            var api = client?.GetClientAPI();
            if (api != null)
            {
                var appDataPath = api.SpecialFolder_MelnotroApplicationData();
                var optionsManager = client.GetOptionsManager();
                var iniFilePath = appDataPath + "\\" + advPcbIniFilename;
                var optionsReader = optionsManager.GetOptionsReader("AdvPCB", iniFilePath);
                digits_mm = optionsReader.ReadInteger("SystemOptions", "FractionalDigits_mm", digits_mm);
                digits_mil = optionsReader.ReadInteger("SystemOptions", "FractionalDigits_mil", digits_mil);
            }

            SetFractionalDigits(TUnit.eUnit_Metric, digits_mm);
            SetFractionalDigits(TUnit.eUnit_Imperial, digits_mil);
        }

        private static void SetFractionalDigits(TUnit u, int digits)
        {
            switch (u)
            {
                case TUnit.eUnit_Metric:
                    MetricDigits = digits;
                    // Accuracy is 10 to the power of minus the digit count, so 3 digits gives
                    // 0.001.
                    MetricAccuracy = Math.Pow(10.0, -MetricDigits);
                    break;
                case TUnit.eUnit_Imperial:
                    ImperialDigits = digits;
                    ImperialAccuracy = Math.Pow(10.0, -ImperialDigits);
                    break;
                default:
                    // Only metric and imperial are handled; any other unit throws.
                    throw new Exception("Unexpected Unit");
            }
        }
    }
}
