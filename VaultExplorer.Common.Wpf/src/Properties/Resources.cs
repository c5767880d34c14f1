namespace VaultExplorer.Common.Wpf.Properties
{
    /// <summary>
    /// The explorer's common WPF texts shown to the user.
    /// </summary>
    public static class Resources
    {
        public static string Text_PleaseWait => "Please wait...";

        public static string Text_NavigateTo => "Navigate to {0}";

        public static string Text_TaskServiceNotAvailable => "The task service is not available.";
    }
}
