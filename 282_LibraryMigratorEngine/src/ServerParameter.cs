namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A parameter of a component as it is released to the server: the value shown and, for a
    /// typed parameter, the value in the type's unit; a value its type cannot read is invalid.
    /// </summary>
    public class ServerParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string TypeGuid { get; set; }
        public string DisplayValue { get; set; }
        public double RealValue { get; set; }
        public bool IsInvalidValue { get; set; }
        public bool IsRequired { get; set; }
        public bool IsSystem { get; set; }
        public bool IsVisible { get; set; }
    }
}
