/*
 * Holds stackup limits and identifiers; the signal layer cap is chosen once from a client internal
 * option.
 */
using System;
using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager
{
    public static class Const
    {
        public static readonly Version CurrentContextVersion = new Version("2.1.0.0");
        public const string DocumentSourceName = "StackupDocumentLayerSchema";

        /// <summary>
        /// Set once when the class is initialized, so later changes to the option do not alter it.
        /// </summary>
        public static int MaxSignalLayerCount { get; } = IsIncreasedSignalLayersEnabled() ? 128 : 32;
        public const int MaxPlaneLayerCount = 16;
        public const int MinPELayersCount = 2;
        public const double MaxSupportedLengthInMils = 214748d;

        private static bool IsIncreasedSignalLayersEnabled()
        {
            var internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
            // A missing option counts as disabled, and ReadBoolean runs only when the option
            // exists.
            return internalOptions.OptionExists("PCB.IncreaseSignalLayers") && internalOptions.ReadBoolean("PCB.IncreaseSignalLayers");
        }
    }
}
