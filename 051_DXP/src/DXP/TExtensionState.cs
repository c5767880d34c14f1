namespace DXP
{
    /// <summary>
    /// State of an extension as RtExtensionUtils.GetExtensionState reads it from the plug-ins
    /// registry; WarnInvalidExtension indexes its texts by these values, in this order.
    /// </summary>
    public enum TExtensionState
    {
        NotInstalled,
        Installed,
        Disabled,
        OutOfDate
    }
}
