/*
 * Registers the stub-length rule under the Net scope group and declares which properties can be
 * compared: layer scopes and length.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Validation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("StubLength", "Stub Length", RuleClassType.HighSpeed, ScopeGroupType.Net)]
    public partial class StubLength : BaseRule<Implementation.Rules.StubLengthData>
    {
        private DisplayValue lengthDisplayValue;

        protected override void Initialize()
        {
            // Layers are formatted and compared as layer scope data rather than as plain values.
            // This is the only registration here that passes true as its last argument.
            RegisterCompatibleProperty("Layers", "Layers", x => this.GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)), (d, d1) =>
                CompareScopesData(d, d1, ScopeType.Layer), true);
            RegisterCompatibleProperty("Length", LengthTitle, x => this.GetDataValue(x, d => d.Length), (d1, d2) =>
                CompareValues(d1, d2, (data1, data2) => data1.Length == data2.Length), false);
        }
    }
}
