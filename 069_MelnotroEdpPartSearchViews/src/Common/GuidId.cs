namespace Melnotro.Edp.PartSearch.Views.Common
{
    /// <summary>An id given as a GUID's text (a part made up by the part search, not by a catalog).</summary>
    public class GuidId
    {
        public GuidId(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public override string ToString() => Value;
    }
}
