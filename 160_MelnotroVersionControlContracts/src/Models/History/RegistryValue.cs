namespace Melnotro.VersionControl.Contracts.Models.History
{
    /// <summary>
    /// One named value read from a registry key.
    /// </summary>
    public class RegistryValue
    {
        public RegistryValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
