namespace Melnotro.Edp.UI.Classes.IndexToStringConverters
{
    /// <inheritdoc />
    /// <summary>
    /// Convert an index to its position as a number.
    /// </summary>
    public class NumericIndexToStringConverter : IIndexToStringConverter
    {
        /// <inheritdoc />
        public string Convert(int index)
        {
            // Labels are one-based, so index 0 is shown as "1".
            return (index + 1).ToString();
        }
    }
}
