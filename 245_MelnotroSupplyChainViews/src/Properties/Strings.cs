namespace Melnotro.SupplyChain.Views.Properties
{
    /// <summary>
    /// The supply chain views' texts (the resource file is not in the tree): the navigation
    /// choices of a manufacturer part.
    /// </summary>
    public static class Strings
    {
        public static string OpenInMPS => "Open in Manufacturer Part Search";
        public static string OpenInOctopart => "Open in Octopart";
    }
}
