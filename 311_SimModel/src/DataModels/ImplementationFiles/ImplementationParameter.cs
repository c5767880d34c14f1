namespace SimModel.DataModels.ImplementationFiles
{
    /// <summary>
    /// One named parameter of an implementation file, in the order the file lists them.
    /// </summary>
    public class ImplementationParameter
    {
        public ImplementationParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
