/*
 * Each text is a fixed English literal returned by an expression-bodied static property, so every
 * read gives the same string and none depends on the culture or on resource files.
 */
namespace VaultExplorer.Common.Wpf.Properties
{
    /// <summary>
    /// The explorer's common WPF texts shown to the user.
    /// </summary>
    public static class Resources
    {
        public static string Text_PleaseWait => "Please wait...";

        /// <summary>
        /// A format string whose {0} needs one argument from string.Format; shown unformatted, the
        /// braces appear as they are.
        /// </summary>
        public static string Text_NavigateTo => "Navigate to {0}";

        public static string Text_TaskServiceNotAvailable => "The task service is not available.";

        public static string Column_Manufacturer => "Manufacturer";

        public static string Column_ManufacturerPartNumbers => "Manufacturer Part Numbers";

        public static string Column_Description => "Description";

        public static string Column_Assignee => "Assignee";

        public static string Column_State => "State";

        public static string Button_CreateOtherItem => "Create Other Item";

        public static string Button_ImportLibrary => "Import Library";
    }
}
