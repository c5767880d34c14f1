/*
 * Marks rule types as binary through a fixed set of eleven types. `IsBinaryRule` is a hash-set
 * membership check, and any type not in the set returns false.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.UI.Helpers;

public static class RuleTypeHelper
{
	private static readonly HashSet<RuleType> BinaryRules = new HashSet<RuleType>
	{
		RuleType.Clearance,
		RuleType.PropagationDelay,
		RuleType.PropagationDelayAdvanced,
		RuleType.ShortCircuit,
		RuleType.DiffPairsRouting,
		RuleType.MatchedLengths,
		RuleType.ReturnPathDiscontinuities,
		RuleType.IpcNecking,
		RuleType.Aclv,
		RuleType.NetTopology,
		RuleType.MatchedNetLengths,
	};

	public static bool IsBinaryRule(this RuleType ruleType)
	{
		return BinaryRules.Contains(ruleType);
	}
}
