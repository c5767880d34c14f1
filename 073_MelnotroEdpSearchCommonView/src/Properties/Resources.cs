namespace Melnotro.Edp.Search.Common.View.Properties
{
    /// <summary>
    /// The view's texts (its resource file is not in the tree; these are plain texts made from
    /// their names).
    /// </summary>
    internal static class Resources
    {
        internal static string PartRequest_AddToCart_Title => "Add to Cart";

        internal static string PartRequest_AddToEvsCart_Title => "Add to Server Cart";

        internal static string PartRequest_Download_Title => "Download";

        internal static string PartRequest_OpenDatasheetCommand_Title => "Open Datasheet";

        internal static string PartRequest_PlaceCommand_Title => "Place";

        internal static string PartRequest_RequestNexusCommand_Title => "Send Part Request";
    }
}
