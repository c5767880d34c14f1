using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// The conditions a builder collected, in order, each with how it occurs: a match of a field
    /// (strict or wildcard), a range, or a block of further conditions.
    /// </summary>
    public sealed class SearchConditionBlock
    {
        public enum Occurrence
        {
            Must,
            Should,
            MustNot
        }

        public sealed class Rule
        {
            public Occurrence Occur { get; internal set; }

            public string Field { get; internal set; }

            public string Value { get; internal set; }

            public bool IsStrict { get; internal set; }

            public double? Min { get; internal set; }

            public double? Max { get; internal set; }

            /// <summary>Set for a block; the other members then say nothing.</summary>
            public SearchConditionBlock Block { get; internal set; }
        }

        public List<Rule> Rules { get; } = new List<Rule>();
    }
}
