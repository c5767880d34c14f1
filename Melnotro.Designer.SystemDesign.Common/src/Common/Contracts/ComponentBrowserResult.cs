namespace Melnotro.Designer.SystemDesign.Common.Contracts
{
    /// <summary>
    /// The component the user picked in the component browser: its name, and where the library
    /// holds it (the kind of library identifier, whether it is a managed component, the library's,
    /// item's and design item's ids).
    /// </summary>
    public class ComponentBrowserResult
    {
        public string Name { get; set; }
        public int LibraryIdentifierKind { get; set; }
        public bool IsManaged { get; set; }
        public string LibraryIdentifier { get; set; }
        public string ItemGuid { get; set; }
        public string DesignItemId { get; set; }
    }
}
