/*
 * Holds an immutable search parameter description: its hrid, its kind and an optional unit type.
 */
using Melnotro.Sdk.DxpAppServer;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    internal class ParameterDescriptor(string hrid, ParameterKind parameterKind, ParameterType? unit = null)
    {
        public string Hrid { get; } = hrid;
        public ParameterKind ParameterKind { get; } = parameterKind;
        public ParameterType? Unit { get; } = unit;
    }
}
