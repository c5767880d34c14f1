namespace LibraryMigrator.Infrastructure.InversionOfControl
{
    /// <summary>
    /// A constructor argument given by name at a resolve, used before the container's registrations.
    /// </summary>
    public class NameValueParameter
    {
        public string Name { get; }
        public object Value { get; }

        public NameValueParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
