/*
 * Holds the net-level electrical rules for one scope, keyed by RuleType so each type has at most
 * one rule, plus an optional assigned nets constraint set. CopyFrom accepts only another nets
 * constraint and replaces the rule map and the assigned set, sharing the source's rule objects.
 * Clone targets the scope it is given. On a deep copy it clones every rule through the repository
 * and restores the name (optionally rewritten) and priority from the original. RulesByTypeMap and
 * the interface view expose the same dictionary.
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

internal sealed class ElectricalNetsConstraintData : IElectricalNetsConstraintData, ICloneableConstraintData
{
	private readonly Dictionary<RuleType, Rule> ruleByTypeMap = new();
        
	#region Construction and Destruction
        
	public ElectricalNetsConstraintData(Scope scope)
	{
		Scope = scope;
	}

	#endregion

	#region Public Methods

	#region ICopyable

	public bool CopyFrom(IConstraintData sourceConstraintData)
	{
		if (sourceConstraintData is not IElectricalNetsConstraintData sourceElectricalNetsConstraintData)
		{
			return false;
		}
		// The source scope is copied into the existing Scope object, because the property has no
		// setter.
		Scope.CopyFrom(sourceElectricalNetsConstraintData.Scope);
		ruleByTypeMap.Clear();
		// The cast reaches the read-only RulesByTypeMap view on the source. Indexer assignment
		// stores each rule reference into the just-cleared map.
		foreach (var typeAndRule in ((IElectricalScopedConstraintData) sourceElectricalNetsConstraintData).RulesByTypeMap)
		{
			ruleByTypeMap[typeAndRule.Key] = typeAndRule.Value;
		}
		AssignedConstraint = sourceElectricalNetsConstraintData.AssignedConstraint;
		return true;
	}

	#endregion
			
	#region ICloneableConstraintData

	/// <summary>
	/// A deep copy needs rulesRepository, or this throws ArgumentNullException. A shallow copy
	/// reuses the same rule objects under the new scope.
	/// </summary>
	public ICloneableConstraintData Clone(Scope scopeData, bool deepCopy, IRulesRepository? rulesRepository = null, NameManipulatorFunc? nameManipulatorFunc = null)
	{
		if (deepCopy && rulesRepository is null)
		{
			throw new ArgumentNullException(nameof(rulesRepository));
		}
		var cloneElectricalNetsConstraintData = new ElectricalNetsConstraintData(scopeData)
		{
			AssignedConstraint = AssignedConstraint
		};
		foreach ((RuleType rulesByTypeMapKey, Rule rulesByTypeMapValue) in RulesByTypeMap)
		{
			var rulesByTypeMapValueClone = deepCopy
				                               ? rulesRepository!.CloneRule(rulesByTypeMapValue, false)
				                               : rulesByTypeMapValue;
			// For example, with a function that appends a suffix, a rule named N1 is renamed to N1
			// plus that suffix. Priority is copied unchanged from the original rule.
			if (deepCopy)
			{
				rulesRepository!.SetRuleName(rulesByTypeMapValueClone, nameManipulatorFunc?.Invoke(rulesByTypeMapValue.Name) ?? rulesByTypeMapValue.Name);
				rulesRepository!.SetRulePriority(rulesByTypeMapValueClone, rulesByTypeMapValue.Priority);
			}
			cloneElectricalNetsConstraintData.RulesByTypeMap.Add(rulesByTypeMapKey, rulesByTypeMapValueClone);
		}
		return cloneElectricalNetsConstraintData;
	}

	#endregion

	#endregion

	#region Properties

	#region IConstraintData

	public Scope Scope { get; }

	/// <summary>
	/// This list is rebuilt from the map's values on every read.
	/// </summary>
	IReadOnlyList<Rule> IConstraintData.Rules => ruleByTypeMap.Values.ToList();

	#endregion

	#region IElectricalScopedConstraintData

	IReadOnlyDictionary<RuleType, Rule> IElectricalScopedConstraintData.RulesByTypeMap => ruleByTypeMap;

	IConstraintSetData IElectricalScopedConstraintData.ConstraintSet => AssignedConstraint;

	#endregion

	#region IElectricalNetsConstraintData

	/// <summary>
	/// This set is shared by reference with any source or clone.
	/// </summary>
	public IElectricalNetsConstraintSetData? AssignedConstraint { get; set; }

	public Dictionary<RuleType, Rule> RulesByTypeMap => ruleByTypeMap;

	#endregion

	#endregion
}
