/*
 * String constants for XNetGeneration: the first pin's name, plus a pin-pair configuration
 * parameter's name and value.
 */
namespace Melnotro.Edp.Classes.Contracts
{
    public static class Constants
    {
        public static class XNetGeneration
        {
            public static string FirstPinName = "1";
            public static string ParamName_PinPairsConfig = "PinPairsConfiguration";
            public static string ParamValue_PinPairsConfigSIP = "SIP";
        }
    }
}
