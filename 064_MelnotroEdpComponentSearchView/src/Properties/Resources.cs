namespace Melnotro.Edp.ComponentSearch.View.Properties
{
    /// <summary>
    /// The view's texts (its resource file is not in the tree; these are plain texts made from
    /// their names).
    /// </summary>
    internal static class Resources
    {
        internal static string NavigateHeaderDefault => "Navigate to";

        internal static string PcbPreview => "PCB Preview";

        internal static string SchPreview => "Schematic Preview";

        internal static string GlobalLibrariesSectionName => "Global Libraries";

        internal static string FileBasedLibrariesSectionName => "File-based Libraries";

        internal static string RootServerCategoryAll => "All";

        internal static string RootSimulationDirCategory => "Simulation Models";
    }
}
