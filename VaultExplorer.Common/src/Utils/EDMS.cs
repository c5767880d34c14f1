namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The explorer's vault messages, shown through the host.
    /// </summary>
    public static class EDMS
    {
        public static void ShowError(string message, string caption = "")
        {
            DXP.Utils.ShowError(message, caption);
        }
    }
}
