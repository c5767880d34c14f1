namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The host client as the data model's tools ask it: whether it runs in test mode (no
    /// confirmations are asked then).
    /// </summary>
    public static class AgileClient
    {
        public static bool InTestMode() => DXP.GlobalVars.Client?.InTestMode() == true;
    }
}
