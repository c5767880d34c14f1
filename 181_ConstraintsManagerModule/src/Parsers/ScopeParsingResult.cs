/*
 * Holds one parsed scope group with the scope parts that ParseScopeExpression attaches to it; a
 * new result starts with an empty, replaceable parts list, and a shared static instance represents
 * the All scope.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Parsers
{
    public sealed class ScopeParsingResult
    {
        public static readonly ScopeParsingResult ScopeParsingResultAll =
            new(new ScopeParsingPart("All", ScopeParsingType.All));

        public ScopeParsingResult(ScopeParsingPart scopeGroup)
        {
            ScopeGroup = scopeGroup;
            ScopeParts = new List<ScopeParsingPart>();
        }

        public ScopeParsingPart ScopeGroup { get; }
        public IList<ScopeParsingPart> ScopeParts { get; set; }
    }
}
