using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Primitives;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// A clearance rule: the matrix of minimums between object kinds (filled by the mappers and
/// repositories), the nets it checks and whether pad-to-pad clearance is ignored.
/// </summary>
public class ClearanceData : RuleData, IClearanceData
{
    public override RuleType RuleType => RuleType.Clearance;

    public Dictionary<ClearanceKey, IClearanceByTypeData> ClearanceByObjectTypeMatrix { get; } = new();
    IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> IClearanceData.ClearanceByObjectTypeMatrix => ClearanceByObjectTypeMatrix;

    /// <summary>
    /// The matrix without the cells that involve holes.
    /// </summary>
    public IReadOnlyDictionary<ClearanceKey, IClearanceByTypeData> ClearanceByObjectTypeIgnoreHoleScope =>
        ClearanceByObjectTypeMatrix.Where(item => item.Key.ClearanceType1 != ObjectClearanceType.Hole && item.Key.ClearanceType2 != ObjectClearanceType.Hole)
            .ToDictionary(item => item.Key, item => item.Value);

    public NetScope NetScope { get; set; }
    public bool IgnorePadToPadClearance { get; set; }
    public bool IsAdvancedMode { get; set; }
    public bool IsPartial { get; set; }

    /// <summary>
    /// A simple rule's one value: read from its first object-type pair, written to all of them.
    /// </summary>
    public Melnotro.Data.Dimensional.LengthValue Minimum
    {
        get => ClearanceByObjectTypeMatrix.Values.FirstOrDefault()?.Minimum ?? default;
        set
        {
            foreach (var item in ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>())
            {
                item.Minimum = value;
            }
        }
    }

    /// <summary>
    /// Every object-type pair holds its own value.
    /// </summary>
    public void MarkAsOverriden()
    {
        foreach (var item in ClearanceByObjectTypeMatrix.Values.OfType<ClearanceByTypeData>())
        {
            item.IsOverridden = true;
        }
        IsPartial = false;
    }
}
