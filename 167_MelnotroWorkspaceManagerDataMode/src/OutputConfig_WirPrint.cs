namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Adds nothing to OutputConfiguration. It serves only as a separate type.
    /// </summary>
    class OutputConfig_WirPrint : OutputConfiguration
    {
        #region constructor
        public OutputConfig_WirPrint(OutputGroup aOutputGroup, string aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration)
                                    : base(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration)
        {
        }
        #endregion
    }

}
