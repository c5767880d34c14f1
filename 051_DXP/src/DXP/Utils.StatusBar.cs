namespace DXP
{
    /// <summary>
    /// The status bar panels a plug-in writes a state to by name (the BOM report's loading text):
    /// the host's first panel, which shows its own text again when set to the normal state, and
    /// the panel a plug-in fills by hand. The values are the panel numbers the GUI manager takes.
    /// </summary>
    public enum STATUSBAR_STATE
    {
        SIPanelNormal = 1,
        SIPanelManual = 2
    }

    public static partial class Utils
    {
        public static void StatusBarSetState(STATUSBAR_STATE state, string argStr)
        {
            StatusBarSetState((int)state, argStr);
        }
    }
}
