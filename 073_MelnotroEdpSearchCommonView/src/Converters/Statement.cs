namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// How a double switch case compares the value with its case value.
    /// </summary>
    public enum Statement
    {
        Equal,
        Less,
        More
    }
}
