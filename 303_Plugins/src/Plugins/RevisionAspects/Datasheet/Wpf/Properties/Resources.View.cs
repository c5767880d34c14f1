namespace Plugins.RevisionAspects.Datasheet.Wpf.Properties
{
    /// <summary>
    /// The texts the aspect's view names and its designer file lacks (in Resources.resx, made from their names).
    /// </summary>
    public partial class Resources
    {
        public static string Text_Title => ResourceManager.GetString("Text_Title", resourceCulture);

        public static string Text_SearchTooltip => ResourceManager.GetString("Text_SearchTooltip", resourceCulture);

        public static string Text_ReleasedRevisionsButton_ToolTip => ResourceManager.GetString("Text_ReleasedRevisionsButton_ToolTip", resourceCulture);
    }
}
