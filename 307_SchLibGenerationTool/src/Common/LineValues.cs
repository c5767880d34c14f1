namespace SchLibGenerationTool.Common
{
    /// <summary>
    /// The values of one imported or pasted line by the index of the property (column) each is for.
    /// </summary>
    public class LineValues
    {
        private readonly SortedDictionary<int, string> values = new SortedDictionary<int, string>();

        public int Count => values.Count;

        public string this[int propertyIndex] => values[propertyIndex];

        public void SetValue(int propertyIndex, string value) => values[propertyIndex] = value;

        public IEnumerable<int> PropertyIndexes() => values.Keys;
    }

    /// <summary>The lines of an import or a paste, in their order.</summary>
    public class LineValuesCollection : List<LineValues>
    {
    }
}
