/*
 * Immutable name, value and kind triple for one custom symbol parameter.
 */
using DXP;
using EDP;

namespace Melnotro.WorkspaceManager.DataModel;

internal class SymbolParameter
{
    public string Name { get; }

    public string Value { get; }

    public string Kind { get; }

    public SymbolParameter(string aName, string aValue, string aKind)
    {
        Name = aName;
        Value = aValue;
        Kind = aKind;
    }
}
