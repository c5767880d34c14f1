/*
 * Applies add, remove and update differences for single items of a clearance matrix rule to the
 * PCB matrix constraint passed in as the parent object. Each handler parses the difference's JSON
 * metadata into Scope1, an optional Scope2 and a layer key. With those it locates a cell: the pair
 * matrix when Scope2 is present, the same-net matrix for Scope1 otherwise, or the default same-net
 * rule when Scope1 is "all". Add and update both go through UpdateMatrixRuleItem, which builds a
 * new clearance rule, writes property values into it between BeginModify and EndModify, and stores
 * it back for one layer or for all layers. Remove clears one layer entry and may then drop the
 * whole cell.
 */
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Basic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

/// <summary>
/// Only decides where in the matrix a clearance rule lives; each individual property is written
/// through the inherited SetRuleProperty.
/// </summary>
internal class RuleClearanceMatrixItemChangesApplier : RuleClearanceChangesApplier
{
	public RuleClearanceMatrixItemChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	/// <summary>
	/// Plain string equality, so the match is exact and case-sensitive.
	/// </summary>
	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleClearanceMatrixItem";
	}

	protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
	{
		// Only the add path checks the handle, and it does so before any metadata is read, so
		// nothing reaches the board.
		if (string.IsNullOrEmpty(changes.GetHandle()))
		{
			LogWithCallback(changes, false, "InvalidArgument", "Cannot add \"" + changes.GetDisplayText() + "\" because object handle is empty");
			return;
		}
		// The parent must be the matrix constraint itself; any other parent, including null, is
		// logged as a failure and skipped.
		if (!(parentObject is IPCB_ClearanceMatrixConstraint matrixRule))
		{
			LogWithCallback(changes, false, "InvalidArgument", "Cannot add \"" + changes.GetDisplayText() + "\" because parent object doesn't support " + "IPCB_ClearanceMatrixConstraint");
			return;
		}
		// The metadata supplies both scopes and the layer key; AsGapByLayer converts the key into
		// the form that cell rules are indexed by.
		TeldeZa.Helpers.CommonHelper.TryParseJson<ClearanceMatrixRuleItemMetadata>(changes.GetMetadata(), out var availableMetadata);
		// Add uses the same path as update; UpdateMatrixRuleItem decides whether to start from an
		// existing cell or from a fresh rule.
		UpdateMatrixRuleItem(matrixRule, availableMetadata.Scope1, availableMetadata.Scope2, availableMetadata.LayerKey.AsGapByLayer(), changes);
		HasModifications = true;
		LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" added");
	}

	protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
	{
		if (!(parentObject is IPCB_ClearanceMatrixConstraint matrixRule))
		{
			LogWithCallback(changes, false, "InvalidArgument", "Cannot add \"" + changes.GetDisplayText() + "\" because parent object doesn't support " + "IPCB_ClearanceMatrixConstraint");
			return;
		}
		TeldeZa.Helpers.CommonHelper.TryParseJson<ClearanceMatrixRuleItemMetadata>(changes.GetMetadata(), out var clearanceMatrixRuleItemMetadata);
		// With Scope2 the item is a cell between two different scopes; without it, the item
		// belongs to the same-net rules of Scope1.
		if (clearanceMatrixRuleItemMetadata.Scope2.HasValue)
		{
			IPCB_ClearanceGapByLayerConstraint cellRule = GetCellRule(matrixRule, clearanceMatrixRuleItemMetadata.Scope1, clearanceMatrixRuleItemMetadata.Scope2);
			if (cellRule != null)
			{
				// Setting the entry to null removes only this layer's rule, leaving other layers
				// of the cell intact.
				cellRule.SetState_RuleOnLayer(clearanceMatrixRuleItemMetadata.LayerKey.AsGapByLayer(), null);
				// Once no top, bottom or signal-layer entry remains, the empty cell itself becomes
				// a candidate for removal.
				if (!CellContainsRules(cellRule))
				{
					List<ClearanceMatrixRuleScope> list = PcbRulesHelper.CollectRuleScopes(matrixRule);
					// The cell is cleared only if both scopes are still listed in the matrix and
					// the pair is not the default; for example, (all, all) keeps its empty cell.
					if (list.Contains(clearanceMatrixRuleItemMetadata.Scope1) && list.Contains(clearanceMatrixRuleItemMetadata.Scope2.Value) && !IsDefaultRule(clearanceMatrixRuleItemMetadata.Scope1, clearanceMatrixRuleItemMetadata.Scope2))
					{
						matrixRule.GetState_ClearanceRulesInfrastructure().SetCellRule(clearanceMatrixRuleItemMetadata.Scope1.Name, clearanceMatrixRuleItemMetadata.Scope1.Type, clearanceMatrixRuleItemMetadata.Scope2.Value.Name, clearanceMatrixRuleItemMetadata.Scope2.Value.Type, null);
					}
				}
			}
		}
		else
		{
			// The same-net cell is touched only when Scope1 is among the matrix's same-net scopes;
			// the ?. covers GetCellRule returning null.
			if (PcbRulesHelper.CollectSameNetScopes(matrixRule).Contains(clearanceMatrixRuleItemMetadata.Scope1))
			{
				GetCellRule(matrixRule, clearanceMatrixRuleItemMetadata.Scope1, clearanceMatrixRuleItemMetadata.Scope2)?.SetState_RuleOnLayer(clearanceMatrixRuleItemMetadata.LayerKey.AsGapByLayer(), null);
			}
			// For the "all" scope, the whole default same-net rule is dropped, not just one layer
			// entry.
			if (clearanceMatrixRuleItemMetadata.Scope1.IsAll())
			{
				matrixRule.SetState_DefaultSameClearanceRule(null);
			}
		}
		// The flag and the success log are set even when no matching cell was found.
		HasModifications = true;
		LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" removed");
	}

	/// <summary>
	/// True only when Scope1 is "all" and Scope2 is either absent or also "all". For example, (all,
	/// null) and (all, all) are defaults, while (all, X) is not.
	/// </summary>
	private bool IsDefaultRule(ClearanceMatrixRuleScope scope1, ClearanceMatrixRuleScope? scope2)
	{
		if (!scope1.IsAll())
		{
			return false;
		}
		if (scope2.HasValue)
		{
			return scope2.Value.IsAll();
		}
		return true;
	}

	/// <summary>
	/// Probes the top entry first, then the bottom entry, then each signal layer reported by
	/// EdpHelper.IterateSignalLayers; a non-null entry on top or bottom returns true at once.
	/// </summary>
	private bool CellContainsRules(IPCB_ClearanceGapByLayerConstraint cellRule)
	{
		TGapByLayerInfoKey key = new TGapByLayerInfoKey
		{
			LayerType = TGapByLayerLayerEnum.eTop
		};
		if (cellRule.GetState_RuleOnLayer(key) != null)
		{
			return true;
		}
		key = new TGapByLayerInfoKey
		{
			LayerType = TGapByLayerLayerEnum.eBottom
		};
		if (cellRule.GetState_RuleOnLayer(key) != null)
		{
			return true;
		}
		// The delegate cannot end the iteration early, so a hit is recorded in result and the
		// remaining signal layers are still visited.
		bool result = false;
		EdpHelper.IterateSignalLayers(delegate(TV7_Layer layer)
		{
			key = new TGapByLayerInfoKey
			{
				Layer = layer
			};
			if (cellRule.GetState_RuleOnLayer(key) != null)
			{
				result = true;
			}
		});
		return result;
	}

	/// <summary>
	/// Same flow as add, but without the empty-handle check.
	/// </summary>
	protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
	{
		if (!(parentObject is IPCB_ClearanceMatrixConstraint matrixRule))
		{
			LogWithCallback(changes, false, "InvalidArgument", "Cannot add \"" + changes.GetDisplayText() + "\" because parent object doesn't support " + "IPCB_ClearanceMatrixConstraint");
			return;
		}
		TeldeZa.Helpers.CommonHelper.TryParseJson<ClearanceMatrixRuleItemMetadata>(changes.GetMetadata(), out var availableMetadata);
		UpdateMatrixRuleItem(matrixRule, availableMetadata.Scope1, availableMetadata.Scope2, availableMetadata.LayerKey.AsGapByLayer(), changes);
		HasModifications = true;
		LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" updated");
	}

	/// <summary>
	/// Builds the clearance rule for one layer (or for all layers) and stores it back into the
	/// matrix in place of the previous cell.
	/// </summary>
	private void UpdateMatrixRuleItem(IPCB_ClearanceMatrixConstraint matrixRule, ClearanceMatrixRuleScope scope1, ClearanceMatrixRuleScope? scope2, TGapByLayerInfoKey layerKey, ICMP_ObjectDifference changes)
	{
		bool isDefaultRule = IsDefaultRule(scope1, scope2);
		IPCB_ClearanceGapByLayerConstraint cellRule = GetCellRule(matrixRule, scope1, scope2);
		// Starts from the rule already stored on that layer when it is a clearance constraint, and
		// otherwise from the cell itself, so an edit begins from the current values.
		IPCB_ClearanceConstraint templateRule = (cellRule.GetState_RuleOnLayer(layerKey) as IPCB_ClearanceConstraint) ?? cellRule;
		// Default items get a fresh clearance rule created through Client; other items are built
		// from templateRule.Replicate().
		IPCB_ClearanceConstraint newRule = (isDefaultRule ? (EdpHelper.CreateRule(Client, TRuleKind.eRule_Clearance) as IPCB_ClearanceConstraint) : (templateRule.Replicate() as IPCB_ClearanceConstraint));
		// The parent is flagged as a matrix rule every time an item is written.
		matrixRule.SetState_IsMatrix(true);
		// Either CreateRule or the cast can yield null, so the board is set only when a rule
		// exists.
		if (newRule != null)
		{
			newRule.SetState_Board(matrixRule.GetState_Board());
		}
		// Only default items need their net scope set here: different nets only when Scope2 is
		// present, same net only otherwise.
		if (isDefaultRule)
		{
			SetNetScopeToNewRule(newRule, scope1, scope2);
		}
		// Update differences provide only the changed properties, converted into values; add
		// differences enumerate every property value. Both lists are materialised with ToList.
		IEnumerable<ICMP_PropertyValue> propertyValues = ((changes.GetChangesKind() != TCMP_ChangesKind.Updated) ? DiffHelper.EnumeratePropertyValues(changes, null).ToList() : DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes, null)).ToList());
		SetRuleProperties(changes, newRule, propertyValues);
		// For a specific layer the new rule is placed into a cell: the existing cell for default
		// items, or a replica of it otherwise. For all layers, the new rule itself becomes the
		// cell, cast to the gap-by-layer type.
		IPCB_ClearanceGapByLayerConstraint newCellRule = ((!PcbRulesHelper.IsAllLayers(layerKey)) ? (isDefaultRule ? cellRule : (cellRule.Replicate() as IPCB_ClearanceGapByLayerConstraint)) : (newRule as IPCB_ClearanceGapByLayerConstraint));
		if (!PcbRulesHelper.IsAllLayers(layerKey))
		{
			newCellRule.SetState_RuleOnLayer(layerKey, newRule);
		}
		// Chooses the destination: the pair matrix for two scopes, the default same-net slot for
		// "all", or otherwise the same-net matrix keyed by Scope1 on both axes.
		if (scope2.HasValue)
		{
			matrixRule.GetState_ClearanceRulesInfrastructure().SetCellRule(scope1.Name, scope1.Type, scope2.Value.Name, scope2.Value.Type, newCellRule);
		}
		else if (scope1.IsAll())
		{
			matrixRule.SetState_DefaultSameClearanceRule(newCellRule);
		}
		else
		{
			matrixRule.GetState_SameClearanceRulesInfrastructure().SetCellRule(scope1.Name, scope1.Type, scope1.Name, scope1.Type, newCellRule);
		}
	}

	/// <summary>
	/// Wraps every property write in BeginModify and EndModify; the finally block closes the
	/// modification even if a setter throws. A false result is logged, and the loop carries on with
	/// the next property.
	/// </summary>
	private void SetRuleProperties(ICMP_ObjectDifference changes, IPCB_ClearanceConstraint ruleToUpdate, IEnumerable<ICMP_PropertyValue> propertyValues)
	{
		ruleToUpdate.BeginModify();
		try
		{
			foreach (ICMP_PropertyValue propertyValue in propertyValues)
			{
				if (!SetRuleProperty(changes, ruleToUpdate, propertyValue))
				{
					LogWithCallback(changes, false, "UnknownError", "Cannot set property \"" + changes.GetDisplayText() + "\"");
				}
			}
		}
		finally
		{
			ruleToUpdate.EndModify();
		}
	}

	/// <summary>
	/// For two scopes, returns the pair cell as stored, which is null when the cast or lookup finds
	/// nothing. For a single scope, it reads the same-net diagonal cell, or the default rule when
	/// Scope1 is "all". Only in that single-scope case is a missing cell replaced by a new
	/// clearance rule on DestinationBoard.
	/// </summary>
	private IPCB_ClearanceGapByLayerConstraint GetCellRule(IPCB_ClearanceMatrixConstraint matrixRule, ClearanceMatrixRuleScope scope1, ClearanceMatrixRuleScope? scope2)
	{
		if (scope2.HasValue)
		{
			return matrixRule.GetState_ClearanceRulesInfrastructure().GetCellRule(scope1.Name, scope1.Type, scope2.Value.Name, scope2.Value.Type) as IPCB_ClearanceGapByLayerConstraint;
		}
		IPCB_ClearanceGapByLayerConstraint cellRule = ((!scope1.IsAll()) ? (matrixRule.GetState_SameClearanceRulesInfrastructure().GetCellRule(scope1.Name, scope1.Type, scope1.Name, scope1.Type) as IPCB_ClearanceGapByLayerConstraint) : (matrixRule.GetState_DefaultSameClearanceRule() as IPCB_ClearanceGapByLayerConstraint));
		if (cellRule == null)
		{
			IPCB_Rule newRule = EdpHelper.CreateRule(Client, TRuleKind.eRule_Clearance);
			if (newRule != null)
			{
				newRule.SetState_Board(DestinationBoard);
			}
			SetNetScopeToNewRule(newRule as IPCB_ClearanceConstraint, scope1, scope2);
			return newRule as IPCB_ClearanceGapByLayerConstraint;
		}
		return cellRule;
	}

	/// <summary>
	/// Two scopes mean the rule checks different nets only; a single scope means it checks the same
	/// net only.
	/// </summary>
	private void SetNetScopeToNewRule(IPCB_ClearanceConstraint ruleToUpdate, ClearanceMatrixRuleScope scope1, ClearanceMatrixRuleScope? scope2)
	{
		if (scope2.HasValue)
		{
			ruleToUpdate.SetState_NetScope(TNetScope.eNetScope_DifferentNetsOnly);
		}
		else
		{
			ruleToUpdate.SetState_NetScope(TNetScope.eNetScope_SameNetOnly);
		}
	}
}
