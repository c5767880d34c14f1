namespace RT_OptionsDataManager
{
    /// <summary>
    /// The options messages the workspace manager exchanges with the editor servers about their
    /// mouse configuration: a write hands a server the options text (Rt_Consts' set code), a read
    /// asks for it (the get code), and the server's answer comes back under the set code.
    /// </summary>
    public enum TWSM
    {
        MSG_WRITEMOUSECONFIGURATION = Rt_Consts.Consts.cSetMouseConfigurationOptions,
        MSG_READMOUSECONFIGURATION = Rt_Consts.Consts.cGetMouseConfigurationOptions,
        MSG_MOUSECONFIGURATIONUPDATED = Rt_Consts.Consts.cSetMouseConfigurationOptions,
    }
}
