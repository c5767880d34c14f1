/*
 * Pairs a name with a value as two strings, both set once by the constructor and read-only
 * afterwards.
 */
namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    ///     A named parameter value.
    /// </summary>
    public class ItemParameter
    {
        /// <summary>
        /// Stores both arguments as given, with no check, so null or empty strings are kept
        /// unchanged.
        /// </summary>
        public ItemParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
