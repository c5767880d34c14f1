namespace TeldeZa.Serialization
{
    /// <summary>
    /// In the logical report, a changed parameter, with its value.
    /// </summary>
    public class ParameterChangedObject : ChangedObject
    {
        public string Value { get; set; }
    }
}
