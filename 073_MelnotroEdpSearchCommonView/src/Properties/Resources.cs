namespace Melnotro.Edp.Search.Common.View.Properties
{
    /// <summary>
    /// The view's texts (its resource file is not in the tree; these are plain texts made from
    /// their names).
    /// </summary>
    public static class Resources
    {
        public static string PartRequest_AddToCart_Title => "Add to Cart";

        public static string PartRequest_AddToEvsCart_Title => "Add to Server Cart";

        public static string PartRequest_Download_Title => "Download";

        public static string PartRequest_OpenDatasheetCommand_Title => "Open Datasheet";

        public static string PartRequest_PlaceCommand_Title => "Place";

        public static string PartRequest_RequestNexusCommand_Title => "Send Part Request";

        public static string RequiresWorkspace => " (Requires workspace)";
    }
}
