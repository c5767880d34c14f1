namespace VaultExplorer.Common.Wpf.Properties
{
    /// <summary>
    /// The explorer's common WPF texts shown to the user.
    /// </summary>
    public static class Resources
    {
        public static string Text_PleaseWait => "Please wait...";
    }
}
