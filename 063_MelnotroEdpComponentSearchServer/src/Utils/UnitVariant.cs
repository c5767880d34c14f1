namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
    /// <summary>A form of a value in the search text, matched exactly (strict) or as a pattern.</summary>
    internal sealed class UnitVariant
    {
        public UnitVariant(string text, bool isStrict)
        {
            Text = text;
            IsStrict = isStrict;
        }

        public string Text { get; }

        public bool IsStrict { get; }
    }
}
