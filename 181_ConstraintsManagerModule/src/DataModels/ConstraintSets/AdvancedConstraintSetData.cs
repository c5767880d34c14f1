/*
 * Models a constraint set that holds a single advanced rule, with its type fixed as Advanced. The
 * parameterless constructor gives the set a new random identity; the other keeps the identity it
 * is given.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.ConstraintSets;

/// <summary>
/// An advanced constraint set: a single advanced rule.
/// </summary>
public class AdvancedConstraintSetData : ConstraintSetData, IAdvancedConstraintSetData
{
    public AdvancedConstraintSetData() : this(Guid.NewGuid())
    {
    }

    public AdvancedConstraintSetData(Guid identity) : base(identity)
    {
    }

    public override ConstraintSetType Type => ConstraintSetType.Advanced;
    public IRuleData Rule { get; set; }
}
