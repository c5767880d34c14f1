/*
 * Holds a pin-pair constraint for one scope: an optional matched-lengths rule and a signal length.
 * CopyFrom takes both values and the scope from another pin-pair constraint and returns false for
 * any other kind. This type has no Clone method.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo;
using Scope = ConstraintsManager.Contracts.DataModels.Scopes.IScopeData;
using Rule = ConstraintsManager.Contracts.DataModels.Rules.IRuleData;

namespace ConstraintsManager.Module.DataModels.Constraints;

internal sealed class ElectricalPinPairsConstraintData : IElectricalPinPairsConstraintData
{
	#region Construction and Destruction
        
	public ElectricalPinPairsConstraintData(Scope scope)
	{
		Scope = scope;
	}

	#endregion

	#region Public Methods
    
	#region ICopyable
	public bool CopyFrom(IConstraintData sourceConstraintData)
	{
		if (sourceConstraintData is not IElectricalPinPairsConstraintData sourceElectricalNetParallismConstraintData)
		{
			return false;
		}
		Scope.CopyFrom(sourceElectricalNetParallismConstraintData.Scope);
		// The rule is copied by reference, so both constraints point at the same rule object.
		RuleData = sourceElectricalNetParallismConstraintData.RuleData;
		SignalLength = sourceElectricalNetParallismConstraintData.SignalLength;
		return true;
	}

	#endregion

	#endregion
            
	#region Properties
        
	#region IConstraintData
	public Scope Scope { get; }
	/// <summary>
	/// Yields a one-element list when a rule is set and an empty list otherwise, so callers never
	/// receive a null entry.
	/// </summary>
	IReadOnlyList<Rule> IConstraintData.Rules => RuleData is not null ? [RuleData] : [];
	#endregion

	#region IElectricalPinPairsConstraintData

	public IMatchedLengthsData? RuleData { get; internal set; }
	/// <summary>
	/// Only CopyFrom or internal code can set this value.
	/// </summary>
	public LengthValue SignalLength { get; internal set; }
	#endregion

	#endregion
}
