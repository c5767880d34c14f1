/*
 * Holds the fractional digit counts for metric and imperial units and the matching rounding step,
 * loaded once by the static constructor before any property is first read. The digits default to 3
 * and are read from the SystemOptions section of the PCB options file when the client API is
 * available. Accuracy is 10 to the power of minus the digits, so 3 digits give 0.001.
 */
using System;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.PcbIntegrations;

internal static class PcbPrecisionProvider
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
        var mmDigits = 3;
        var milDigits = 3;
        var client = DXP.GlobalVars.Client;
        var clientApi = client?.GetClientAPI();
        if (clientApi != null)
        {
            var options = client?.GetOptionsManager().GetOptionsReader("AdvPCB",
                clientApi.SpecialFolder_MelnotroApplicationData() + "\\ADVPCB.INI");
            mmDigits = options!.ReadInteger("SystemOptions", "FractionalDigits_mm", mmDigits);
            milDigits = options.ReadInteger("SystemOptions", "FractionalDigits_mil", milDigits);
        }

        SetFractionalDigits(RT_PCB.TUnit.eMetric, mmDigits);
        SetFractionalDigits(RT_PCB.TUnit.eImperial, milDigits);
    }

    private static void SetFractionalDigits(RT_PCB.TUnit u, int digits)
    {
        switch (u)
        {
            case RT_PCB.TUnit.eMetric:
                MetricDigits = digits;
                MetricAccuracy = Math.Pow(10, -MetricDigits);
                break;

            case RT_PCB.TUnit.eImperial:
                ImperialDigits = digits;
                ImperialAccuracy = Math.Pow(10, -ImperialDigits);
                break;

            default:
                // Only the two units set during initialization are handled; any other unit value
                // throws.
                throw new Exception("Unexpected Unit");
        }
    }
}
