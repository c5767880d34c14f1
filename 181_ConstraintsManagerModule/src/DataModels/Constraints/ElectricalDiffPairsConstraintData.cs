/*
 * Holds the differential-pair electrical rules for one scope, at most one rule per RuleType, plus
 * an optional assigned diff-pair constraint set. CopyFrom overwrites the rule map and the assigned
 * set from another diff-pair constraint and shares its rule objects. Clone builds an instance over
 * a scope the caller supplies. When deepCopy is true, Clone also clones each rule through the
 * rules repository and then sets the clone's name and priority from the original rule. The same
 * map is exposed mutable through RulesByTypeMap and read-only through
 * IElectricalScopedConstraintData.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;
using Scope = ConstraintsManager.Contracts.DataModels.Scopes.IScopeData;
using Rule = ConstraintsManager.Contracts.DataModels.Rules.IRuleData;
    
namespace ConstraintsManager.Module.DataModels.Constraints;

internal sealed class ElectricalDiffPairsConstraintData : IElectricalDiffPairsConstraintData, ICloneableConstraintData
{
	private readonly Dictionary<RuleType, Rule> ruleByTypeMap = new();

	#region Construction and Destruction

	public ElectricalDiffPairsConstraintData(Scope scope)
	{
		Scope = scope;
	}

	#endregion
        
	#region Public Methods

	#region ICopyable

	public bool CopyFrom(IConstraintData sourceConstraintData)
	{
		if (sourceConstraintData is not IElectricalDiffPairsConstraintData sourceElectricalDiffPairsConstraintData)
		{
			return false;
		}
		Scope.CopyFrom(sourceElectricalDiffPairsConstraintData.Scope);
		ruleByTypeMap.Clear();
		// The source's read-only map is read through the IElectricalScopedConstraintData view. Its
		// rules are stored by reference.
		foreach (KeyValuePair<RuleType, Rule> keyValuePair in (sourceElectricalDiffPairsConstraintData as IElectricalScopedConstraintData).RulesByTypeMap)
		{
			ruleByTypeMap[keyValuePair.Key] = keyValuePair.Value;
		}
		AssignedConstraint = sourceElectricalDiffPairsConstraintData.AssignedConstraint;
		return true;
	}

	#endregion
			
	#region ICloneableConstraintData

	/// <summary>
	/// The scope argument replaces this instance's Scope in the clone. The assigned constraint set
	/// is copied by reference in both modes, and a deep copy throws ArgumentNullException without
	/// rulesRepository.
	/// </summary>
	public ICloneableConstraintData Clone(Scope scopeData, bool deepCopy, IRulesRepository? rulesRepository = null, NameManipulatorFunc? nameManipulatorFunc = null)
	{
		if (deepCopy && rulesRepository is null)
		{
			throw new ArgumentNullException(nameof(rulesRepository));
		}
		var cloneElectricalDiffPairsConstraintData = new ElectricalDiffPairsConstraintData(scopeData)
		{
			AssignedConstraint = AssignedConstraint
		};
		foreach ((RuleType rulesByTypeMapKey, Rule rulesByTypeMapValue) in RulesByTypeMap)
		{
			var rulesByTypeMapValueClone = deepCopy
				                               ? rulesRepository!.CloneRule(rulesByTypeMapValue, false)
				                               : rulesByTypeMapValue;
			// Name and priority are set again after CloneRule. The name passes through
			// nameManipulatorFunc when one is given; if the function is null or returns null, the
			// original name is kept.
			if (deepCopy)
			{
				rulesRepository!.SetRuleName(rulesByTypeMapValueClone, nameManipulatorFunc?.Invoke(rulesByTypeMapValue.Name) ?? rulesByTypeMapValue.Name);
				rulesRepository!.SetRulePriority(rulesByTypeMapValueClone, rulesByTypeMapValue.Priority);
			}
			cloneElectricalDiffPairsConstraintData.RulesByTypeMap.Add(rulesByTypeMapKey, rulesByTypeMapValueClone);
		}
		return cloneElectricalDiffPairsConstraintData;
	}

	#endregion

	#endregion

	#region Properties

	#region IConstraintData

	public Scope Scope { get; }

	/// <summary>
	/// A new list is built on each read, in the dictionary's enumeration order.
	/// </summary>
	IReadOnlyList<Rule> IConstraintData.Rules => ruleByTypeMap.Values.ToList();

	#endregion

	#region IElectricalScopedConstraintData

	IReadOnlyDictionary<RuleType, Rule> IElectricalScopedConstraintData.RulesByTypeMap => ruleByTypeMap;

	IConstraintSetData IElectricalScopedConstraintData.ConstraintSet => AssignedConstraint;

	#endregion

	#region IElectricalDiffPairsConstraintData
	/// <summary>
	/// CopyFrom and Clone assign this reference directly and never copy the set itself.
	/// </summary>
	public IElectricalDiffPairsConstraintSetData? AssignedConstraint { get; set; }

	public Dictionary<RuleType, Rule> RulesByTypeMap => ruleByTypeMap;

	#endregion

	#endregion
}
