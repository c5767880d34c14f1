namespace Melnotro.Edp.PartSearch.Views.Common
{
    /// <summary>
    /// Category ids the part search treats apart. SchematicComponents is the top category beside
    /// "All" (electromechanical parts): choosing it is a choice, while "All" is where a search starts.
    /// </summary>
    public static class EReCategories
    {
        public static readonly object SchematicComponents = 5000000;
    }
}
