namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews.Properties
{
    /// <summary>
    /// The views' texts (their resource file is not in the tree; these are plain working texts
    /// written from the names).
    /// </summary>
    public static class LocalizedStrings
    {
        public static string ButtonShowDetails => "Show details";

        public static string ButtonHideDetails => "Hide details";
    }
}
