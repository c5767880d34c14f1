/*
 * Holds the outcome of parsing a scope: one group part plus a list of member parts. Each part
 * carries a name, a kind fixed at construction, and flags set afterwards.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Implementation.Parsers
{
    public class ScopeParsingPart
    {
        public ScopeParsingPart(string name, ScopeType kind)
        {
            Name = name;
            Kind = kind;
        }

        public string Name { get; set; }
        public ScopeType Kind { get; }
        public bool IsSpecialFunc { get; set; }
        public bool IsNotSelfFunc { get; set; }
        public bool IsSelfFunc { get; set; }
        public bool IsAliveOnPcb { get; set; } = false;
    }

    public class ScopeParsingResult
    {
        /// <summary>
        /// One instance shared by every reader of this field, whose group is a Net part named All.
        /// </summary>
        public static readonly ScopeParsingResult ScopeParsingResultAll = new ScopeParsingResult(new ScopeParsingPart("All", ScopeType.Net));

        public ScopeParsingResult(ScopeParsingPart scopeGroup)
        {
            ScopeGroup = scopeGroup;
            // Starts empty, so ScopeParts is not null unless a caller reassigns it.
            ScopeParts = new List<ScopeParsingPart>();
        }

        public ScopeParsingPart ScopeGroup { get; }
        public IList<ScopeParsingPart> ScopeParts { get; set; }
    }
}
