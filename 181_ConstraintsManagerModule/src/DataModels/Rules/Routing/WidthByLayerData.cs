using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// One signal layer of a layer stack in a width rule: its minimum, preferred and maximum width.
/// A value is invalid when it breaks the order minimum &lt;= preferred &lt;= maximum.
/// </summary>
public class WidthByLayerData : IWidthByLayerData
{
    public static readonly LengthValue DefaultWidth = new LengthValue(10, LengthUnit.Mil);

    public WidthByLayerData(IRuleData rule)
    {
        Rule = rule;
    }

    public IRuleData Rule { get; }
    public int Order { get; set; }
    public uint LayerId { get; set; }
    public string LayerName { get; set; }
    public uint LayerColor { get; set; }
    public LayerType LayerType { get; set; }
    public ILayerStackData LayerStackData { get; set; }
    public LengthValue Minimum { get; set; }
    public LengthValue Preferred { get; set; }
    public LengthValue Maximum { get; set; }

    public bool IsMinValueInvalid => Minimum > Preferred || Minimum > Maximum;
    public bool IsPrefValueInvalid => Preferred < Minimum || Preferred > Maximum;
    public bool IsMaxValueInvalid => Maximum < Minimum || Maximum < Preferred;
    public bool HasInvalidData => IsMinValueInvalid || IsPrefValueInvalid || IsMaxValueInvalid;

    public bool HasDefaultValues => Minimum == DefaultWidth && Preferred == DefaultWidth && Maximum == DefaultWidth;

    public void SetDefaultValues()
    {
        Minimum = DefaultWidth;
        Preferred = DefaultWidth;
        Maximum = DefaultWidth;
    }
}
