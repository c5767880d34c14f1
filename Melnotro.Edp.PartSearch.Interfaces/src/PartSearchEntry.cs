namespace Melnotro.Edp.PartSearch.Interfaces
{
    /// <summary>
    /// The part search the part search plug-in registers when it starts; null while it is not
    /// loaded.
    /// </summary>
    public static class PartSearchEntry
    {
        public static IPartSearch Instance { get; private set; }

        public static void Init(IPartSearch partSearch)
        {
            Instance = partSearch;
        }
    }
}
