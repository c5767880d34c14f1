/*
 * Holds one named item found while parsing a scope expression: its name and parsing kind, plus
 * flags, where IsSpecialFunc marks a layer part built from a system layer function such as OnMid.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Parsers
{
    public sealed class ScopeParsingPart
    {
        public ScopeParsingPart(string name, ScopeParsingType kind)
        {
            Name = name;
            Kind = kind;
        }

        public string Name { get; set; }
        public ScopeParsingType Kind { get; }
        public bool IsSpecialFunc { get; set; }
        public bool IsNotSelfFunc { get; set; }
        public bool IsSelfFunc { get; set; }
    }
}
