/*
 * Holds the clearance rules for one scope in four maps keyed by sub-scope: a per-layer clearance
 * rule map, a creepage rule, a Z-axis clearance rule and an assigned clearance constraint set.
 * CopyFrom replaces all four maps from another clearance constraint, and Clone builds a new
 * instance over the same Scope object. Each map is exposed twice: as a mutable Dictionary on the
 * class and as a read-only view through IClearanceConstraintData. Rules flattens only the
 * per-layer clearance map, so creepage and Z-axis rules never appear in it.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;
using Scope = ConstraintsManager.Contracts.DataModels.Scopes.IScopeData;
using Rule = ConstraintsManager.Contracts.DataModels.Rules.IRuleData;

namespace ConstraintsManager.Module.DataModels.Constraints;

internal class ClearanceConstraintData : IClearanceConstraintData, IInternalClearanceConstraintData
{
	/// <summary>
	/// The inner per-layer maps are read-only views. CopyFrom and Clone always store a freshly
	/// built Dictionary here, so this instance never shares an inner map object with its source.
	/// </summary>
	private readonly Dictionary<Scope, IReadOnlyDictionary<ILayerData, Rule>> scopeToClearanceRulesMap = new();
	private readonly Dictionary<Scope, Rule> scopeToCreepageRulesMap = new();
	private readonly Dictionary<Scope, Rule> scopeToZAxisClearanceRulesMap = new();
	private readonly Dictionary<Scope, IClearanceConstraintSetData> assignedConstraintsSets = new();

	#region Construction and Destruction

	public ClearanceConstraintData(Scope scope)
	{
		Scope = scope;
	}

	#endregion

	#region Public Methods

	#region ICopyable

	public bool CopyFrom(IConstraintData sourceConstraintData)
	{
		// A source of any other constraint kind returns false before anything is cleared, so this
		// instance's state is left unchanged.
		if (sourceConstraintData is not IClearanceConstraintData sourceClearanceConstraintData)
		{
			return false;
		}
		// Scope has no setter, so the source scope is copied into the existing Scope object.
		// Instances made by Clone share that object with their source.
		Scope.CopyFrom(sourceClearanceConstraintData.Scope);
		scopeToClearanceRulesMap.Clear();
		foreach ((Scope key, IReadOnlyDictionary<ILayerData, Rule> value) in sourceClearanceConstraintData.ScopesToClearanceRulesMap)
		{
			// ToDictionary builds a new layer map, but the rule objects in it are the same
			// references as in the source.
			scopeToClearanceRulesMap[key] = value.ToDictionary(pair => pair.Key, pair => pair.Value);
		}
		scopeToCreepageRulesMap.Clear();
		foreach (KeyValuePair<Scope, Rule> keyValuePair in sourceClearanceConstraintData.ScopesToCreepageRulesMap)
		{
			scopeToCreepageRulesMap[keyValuePair.Key] = keyValuePair.Value;
		}
		scopeToZAxisClearanceRulesMap.Clear();
		foreach (KeyValuePair<Scope, Rule> keyValuePair in sourceClearanceConstraintData.ScopesToZAxisClearanceRulesMap)
		{
			scopeToZAxisClearanceRulesMap[keyValuePair.Key] = keyValuePair.Value;
		}
		assignedConstraintsSets.Clear();
		foreach (KeyValuePair<Scope, IClearanceConstraintSetData> keyValuePair in sourceClearanceConstraintData.AssignedConstraintsSets)
		{
			// Add cannot hit a duplicate key here, because the map was just cleared and the source
			// keys are unique dictionary keys. IsConstraintSetAssigned is not copied by this
			// method.
			AssignedConstraintsSets.Add(keyValuePair.Key, keyValuePair.Value);
		}
		return true;
	}

	#endregion

	#endregion

	#region Properties

	#region IConstraintData
	public Scope Scope { get; }
	/// <summary>
	/// A new list is built on each read. For example, scopes holding 3 and 2 layer rules give 5
	/// rules.
	/// </summary>
	public IReadOnlyList<Rule> Rules => scopeToClearanceRulesMap.Values.SelectMany(scopeToRule => scopeToRule.Values).ToList();
	#endregion

	#region IClearanceConstraintsData

	IReadOnlyDictionary<Scope, IReadOnlyDictionary<ILayerData, Rule>> IClearanceConstraintData.ScopesToClearanceRulesMap => scopeToClearanceRulesMap;
	public Dictionary<Scope, IReadOnlyDictionary<ILayerData, Rule>> ScopesToClearanceRulesMap => scopeToClearanceRulesMap;
	IReadOnlyDictionary<Scope, Rule> IClearanceConstraintData.ScopesToCreepageRulesMap => scopeToCreepageRulesMap;
	IReadOnlyDictionary<Scope, Rule> IClearanceConstraintData.ScopesToZAxisClearanceRulesMap => scopeToZAxisClearanceRulesMap;
	public Dictionary<Scope, IClearanceConstraintSetData> AssignedConstraintsSets => assignedConstraintsSets;
	IReadOnlyDictionary<Scope, IClearanceConstraintSetData> IClearanceConstraintData.AssignedConstraintsSets => assignedConstraintsSets;
	public Dictionary<Scope, Rule> ScopesToCreepageRulesMap => scopeToCreepageRulesMap;
	public Dictionary<Scope, Rule> ScopesToZAxisClearanceRulesMap => scopeToZAxisClearanceRulesMap;
	/// <summary>
	/// Clone carries this flag over to the new instance; CopyFrom leaves it unchanged.
	/// </summary>
	public bool IsConstraintSetAssigned { get; internal set; }
	#endregion

	#endregion

	/// <summary>
	/// A deep copy requires rulesRepository and throws ArgumentNullException without it. In both
	/// modes the clone gets the same Scope object and the same assigned constraint sets; only the
	/// rules are cloned, and only when deepCopy is true.
	/// </summary>
	public IInternalClearanceConstraintData Clone(bool deepCopy, IRulesRepository? rulesRepository = null)
	{
		if (deepCopy && rulesRepository is null)
		{
			throw new ArgumentNullException(nameof(rulesRepository));
		}
		var cloneClearanceConstraintData = new ClearanceConstraintData(Scope)
		{
			IsConstraintSetAssigned = IsConstraintSetAssigned
		};
		foreach (var (scope, layerToClearanceRulesMap) in scopeToClearanceRulesMap)
		{
			// In a deep copy every layer rule goes through CloneRule. In a shallow copy the new
			// dictionary holds the original rule references.
			var layerToClearanceRulesMapClone = deepCopy
				? layerToClearanceRulesMap.ToDictionary(x => x.Key, x => rulesRepository!.CloneRule(x.Value, false))
				: layerToClearanceRulesMap.ToDictionary(x => x.Key, x => x.Value);
			cloneClearanceConstraintData.scopeToClearanceRulesMap.Add(scope, layerToClearanceRulesMapClone);
		}
		foreach (KeyValuePair<Scope, Rule> keyValuePair in scopeToCreepageRulesMap)
		{
			cloneClearanceConstraintData.scopeToCreepageRulesMap.Add(keyValuePair.Key, deepCopy ? rulesRepository!.CloneRule(keyValuePair.Value, false) : keyValuePair.Value);
		}
		foreach (KeyValuePair<Scope, Rule> keyValuePair in scopeToZAxisClearanceRulesMap)
		{
			cloneClearanceConstraintData.scopeToZAxisClearanceRulesMap.Add(keyValuePair.Key, deepCopy ? rulesRepository!.CloneRule(keyValuePair.Value, false) : keyValuePair.Value);
		}
		// Constraint sets are shared by reference, even in a deep copy.
		foreach (KeyValuePair<Scope, IClearanceConstraintSetData> keyValuePair in assignedConstraintsSets)
		{
			cloneClearanceConstraintData.assignedConstraintsSets.Add(keyValuePair.Key, keyValuePair.Value);
		}
		return cloneClearanceConstraintData;
	}
}
