/*
 * Holds the fractional digit counts for millimetre and mil values, their powers of ten and
 * matching number format strings, all set once by the static constructor before any member is
 * first read. The counts come from the SystemOptions section of ADVPCB.INI in the application data
 * folder, and stay at 3 when the client or its API is missing or the reader returns the default.
 */
using System;
using System.Text;
using DXP;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Helpers
{
    public static class Precision
    {
        public const int MaxMilAccuracy = 1000;

        public const int MaxMMAccuracy = 100000;

        static Precision()
        {
            Initialize();
        }

        #region Properties

        public static int MMDigits { get; private set; }
        public static int MilDigits { get; private set; }

        public static int MMAccuracy { get; private set; }
        public static int MilAccuracy { get; private set; }

        public static string MilDecimalFormat { get; private set; }
        public static string MMDecimalFormat { get; private set; }

        #endregion

        private static void Initialize()
        {
            int mmDigits = 3;
            int milDigits = 3;

            var client = DXP.GlobalVars.Client;
            if (client != null)
            {
                var api = client.GetClientAPI();
                if (api != null)
                {
                    var reader = client.GetOptionsManager().GetOptionsReader("AdvPCB", api.SpecialFolder_MelnotroApplicationData() + @"\ADVPCB.INI");
                    mmDigits = reader.ReadInteger("SystemOptions", "FractionalDigits_mm", mmDigits);
                    milDigits = reader.ReadInteger("SystemOptions", "FractionalDigits_mil", milDigits);
                }
            }

            // These must run before the format loops, which read MilDigits and MMDigits back from
            // the properties.
            SetFractionalDigits(RT_PCB.TUnit.eMetric, mmDigits);
            SetFractionalDigits(RT_PCB.TUnit.eImperial, milDigits);

            var sb = new StringBuilder("0.");
            // Appends one '#' per digit, so 3 digits give "0.###", which prints up to three
            // decimals and drops trailing zeros, turning 1.50 into 1.5.
            for (int i = 0; i <= Precision.MilDigits - 1; i++)
            {
                sb.Append('#');
            }

            MilDecimalFormat = sb.ToString();

            sb = new StringBuilder("0.");
            for (int i = 0; i <= Precision.MMDigits - 1; i++)
            {
                sb.Append('#');
            }

            Precision.MMDecimalFormat = sb.ToString();
        }

        private static void SetFractionalDigits(RT_PCB.TUnit u, int digits)
        {
            switch (u)
            {
                case RT_PCB.TUnit.eMetric:
                    Precision.MMDigits = digits;
                    // Accuracy is 10 raised to the digit count, so 3 digits give 1000.
                    Precision.MMAccuracy = (int)Math.Pow(10d, Precision.MMDigits);
                    break;

                case RT_PCB.TUnit.eImperial:
                    Precision.MilDigits = digits;
                    Precision.MilAccuracy = (int)Math.Pow(10d, Precision.MilDigits);
                    break;

                // Only metric and imperial are accepted; Initialize passes only those two.
                default: throw new Exception("Unexpected Unit");
            }
        }
    }
}
