using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// The migration of one Advanced rule to Basic mode: the source rules, the rules that result per
    /// constraint and the scope parts and groups the result needs. FailResult stands for a rule that
    /// cannot be migrated.
    /// </summary>
    public class RuleMigrationResult
    {
        public static readonly RuleMigrationResult FailResult = new RuleMigrationResult(MigrationResultType.Fail,
            new IRuleData[0], new Dictionary<IConstraintData, List<IRuleData>>(), new IScopeData[0], new IScopeGroupData[0]);

        public RuleMigrationResult(MigrationResultType resultType, IRuleData[] sourceRules,
            Dictionary<IConstraintData, List<IRuleData>> resultData, IScopeData[] scopePartsData, IScopeGroupData[] scopeGroupData)
        {
            ResultType = resultType;
            SourceRules = sourceRules;
            ResultData = resultData;
            ScopePartsData = scopePartsData;
            ScopeGroupData = scopeGroupData;
        }

        public MigrationResultType ResultType { get; }
        public IRuleData[] SourceRules { get; }
        public Dictionary<IConstraintData, List<IRuleData>> ResultData { get; }
        public IScopeData[] ScopePartsData { get; }
        public IScopeGroupData[] ScopeGroupData { get; }
        public int SourceRulesCount => SourceRules.Length;
        public int ResultRulesCount => ResultData.Sum(x => x.Value.Count);
    }
}
