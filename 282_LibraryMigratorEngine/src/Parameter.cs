namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A parameter of a source library's component, as the library holds it.
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsVisible { get; set; }
    }
}
