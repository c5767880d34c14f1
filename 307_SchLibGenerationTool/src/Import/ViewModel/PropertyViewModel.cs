namespace SchLibGenerationTool.Import.ViewModel
{
    /// <summary>A property a column of the import can be read as: its name and its index.</summary>
    public class PropertyViewModel
    {
        public PropertyViewModel(string name, int index)
        {
            Name = name;
            Index = index;
        }

        public string Name { get; }

        public int Index { get; }

        public override string ToString() => Name;
    }

    /// <summary>The choice of a column that is not imported.</summary>
    public class PropertyNotSetViewModel : PropertyViewModel
    {
        public PropertyNotSetViewModel() : base(string.Empty, -1)
        {
        }
    }
}
