namespace Melnotro.Designer.SystemDesign
{
    /// <summary>
    /// The system designer's switches among the client's internal options (off when the client
    /// does not know one).
    /// </summary>
    internal static class GlobalOptions
    {
        internal static bool GetHarnessSourceEnabled() => ReadBoolean(global::RT_FeatureNames.Consts.cOptionMBSHarnessSource);

        internal static bool GetPlacePart() => ReadBoolean(global::RT_FeatureNames.Consts.cOptionMBSPlacePart);

        internal static bool GetPlaceWire() => ReadBoolean(global::RT_FeatureNames.Consts.cOptionMBSPlaceWire);

        internal static bool GetUseGeometryMaker() => ReadBoolean(global::RT_FeatureNames.Consts.cOptionMBSUseGeometryMaker);

        private static bool ReadBoolean(string optionName)
        {
            var options = global::DXP.GlobalVars.Client.GetInternalOptions();
            return options.OptionExists(optionName) && options.ReadBoolean(optionName);
        }
    }
}
