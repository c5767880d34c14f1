/*
 * Finds warnings where two scopes that share at least one member carry rules of the same type with
 * different values. Validate collects the default set and every non-custom constraint with their
 * non-mirror-copy rules, and GetScopesMembers groups those rules by scope. A scope comes either
 * from a constraint's scope group or from a rule's own scopes. GetOverlappingScopes pairs scopes
 * that share a member. ValidateScopePairs then runs the NotEqual pattern validators from
 * CreateValidators on every same-type rule pair across each overlapping pair.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Validation.Implementation.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.Validators;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Document;

public class OverlappingClassMembersValidator : PatternableDocumentValidator
{
    /// <summary>
    /// Holds one scope, a fixed member set taken at construction, and the rules gathered for that
    /// scope; equality and hash are delegated to Scope.
    /// </summary>
    private class ScopeMembers
    {
        /// <summary>
        /// A HashSet keeps ContainsMember a hash lookup during the pairwise overlap scan, and
        /// duplicate members collapse to one entry.
        /// </summary>
        private readonly HashSet<BaseScopeData> members;

        /// <summary>
        /// Takes members from the scope itself; used for scopes listed directly on a rule.
        /// </summary>
        public ScopeMembers(ScopeData scope)
            : this(scope, scope.Members)
        {
        }

        private readonly List<IRuleData> rules = new();

        /// <summary>
        /// Used for scope groups, whose members come from the group, because the ScopeData built in
        /// ScopeGroupToScope carries only a name and a scope type.
        /// </summary>
        public ScopeMembers(ScopeData scope, IEnumerable<BaseScopeData> members)
        {
            Scope = scope;
            this.members = new HashSet<BaseScopeData>(members);

        }
        public ScopeData Scope { get; }

        public override bool Equals(object obj)
        {
            return Scope.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Scope.GetHashCode();
        }
        public IEnumerable<BaseScopeData> Members => members;
        public bool ContainsMember(BaseScopeData member)
        {
            return members.Contains(member);
        }
        public IEnumerable<IRuleData> Rules => rules;

        public void AddRule(IRuleData rule)
        {
            rules.Add(rule);
        }

        public void AddRules(IEnumerable<IRuleData> rules)
        {
            this.rules.AddRange(rules);
        }
    }

    public OverlappingClassMembersValidator(IConstraintDocument document) : base(document)
    {
    }

    public override ValidationKind ValidationKind => ValidationKind.OverlappingClassMembers;

    protected override ConclusionKind ConclusionKind => ConclusionKind.Warning;
    /// <summary>
    /// Each validator uses NotEqual, so it reports when its compared property differs between two
    /// rules; ComparisonValidator entries name the property to compare, and the base class indexes
    /// all of them by rule data type.
    /// </summary>
    protected override IEnumerable<PatternableValidator> CreateValidators()
    {
        var c = new ValidationConfig(ValidationKind, ConclusionKind);
        return new PatternableValidator[]
        {
            new ClearanceValidator(c, ComparisonPattern.NotEqual),
            new BoardOutlineClearanceValidator(c, ComparisonPattern.NotEqual),
            new WidthValidator(c, ComparisonPattern.NotEqual),
            new ComparisonValidator<ComponentClearanceData>(c, "Horizontal", ComparisonPattern.NotEqual),
            new HoleToHoleClearanceValidator(c, ComparisonPattern.NotEqual),
            new ComparisonValidator<SilkToSilkClearanceData>(c, "Clearance", ComparisonPattern.NotEqual),
            new SilkToSolderMaskClearanceValidator(c, ComparisonPattern.NotEqual),
            new ComparisonValidator<MinimumSolderMaskSliverData>(c, "Sliver", ComparisonPattern.NotEqual),
            new ComparisonValidator<AcuteAngleData>(c, "MinimumAngle", ComparisonPattern.NotEqual),
            new ComparisonValidator<MinimumAnnularRingData>(c, "Thickness", ComparisonPattern.NotEqual),
            new HoleSizeValidator(c, ComparisonPattern.NotEqual),
            new ComparisonValidator<NetAntennaeData>(c, "Tolerance", ComparisonPattern.NotEqual),
            new PermittedLayersValidator(c, ComparisonPattern.NotEqual),
            new SolderMaskExpansionValidator(c, ComparisonPattern.NotEqual),
            new ComparisonValidator<PasteMaskExpansionData>(c, "Expansion", ComparisonPattern.NotEqual),
            new PowerPlaneConnectStyleValidator(c, ComparisonPattern.NotEqual),
            new PolygonConnectStyleValidator(c, ComparisonPattern.NotEqual),
            new DiffPairsRoutingValidator(c, ComparisonPattern.NotEqual),
        };
    }

    /// <summary>
    /// Returns null when the group type maps to no scope type for the given class flag; callers
    /// then skip the group.
    /// </summary>
    private ScopeData ScopeGroupToScope(ScopeGroupData scopeGroup)
    {
        var st = scopeGroup.GroupType.ToScopeType(scopeGroup.IsClass);
        if (st == null)
        {
            return null;
        }

        return new ScopeData(scopeGroup.Name, st.Value);
    }

    /// <summary>
    /// Keyed by ScopeData, so a scope reached both through a group and through a rule merges into
    /// one entry, and rules from both paths accumulate there.
    /// </summary>
    private IEnumerable<ScopeMembers> GetScopesMembers(Dictionary<IConstraintData, IRuleData[]> rulesForValidation)
    {
        var members = new Dictionary<ScopeData, ScopeMembers>();

        // Groups with no members cannot overlap anything, so they are not recorded.
        void AddScopeGroup(ScopeGroupData scopeGroup, IEnumerable<IRuleData> rules)
        {
            if (!scopeGroup.Members.Any())
            {
                return;
            }

            var scope = ScopeGroupToScope(scopeGroup);
            if (scope == null)
            {
                return;
            }

            // When the scope already exists, its member set from the first insertion is kept and
            // only the rules are appended.
            if (!members.TryGetValue(scope, out var scopeMembers))
            {
                scopeMembers = new ScopeMembers(scope, scopeGroup.Members);
                members.Add(scope, scopeMembers);
            }

            scopeMembers.AddRules(rules);
        }

        // Adds a single rule under one of its own scopes, creating the entry from the scope's
        // members on first sight.
        void AddScope(ScopeData scope, IRuleData rule)
        {
            if (!scope.Members.Any())
            {
                return;
            }

            if (!members.TryGetValue(scope, out var scopeMembers))
            {
                scopeMembers = new ScopeMembers(scope);
                members.Add(scope, scopeMembers);
            }

            scopeMembers.AddRule(rule);
        }

        foreach (var constraintWhithRules in rulesForValidation)
        {
            // The cast requires every constraint's ScopeGroup to be a ScopeGroupData, otherwise it
            // throws InvalidCastException.
            var scopeGroup = (ScopeGroupData)constraintWhithRules.Key.ScopeGroup;
            var rules = constraintWhithRules.Value;
            AddScopeGroup(scopeGroup, rules);

            // Each rule is also registered under every scope it lists, so one rule can sit in
            // several ScopeMembers.
            foreach (var rule in rules)
            {
                foreach (var scope in rule.ScopesData.Cast<ScopeData>())
                {
                    AddScope(scope, rule);
                }
            }
        }

        return members.Values;
    }

    /// <summary>
    /// Visits each unordered pair once. With 4 scopes, i1 runs 0 to 2 and i2 starts at i1 + 1,
    /// giving 6 pairs. The break on the first shared member keeps a pair from being added more than
    /// once.
    /// </summary>
    private IEnumerable<Tuple<ScopeMembers, ScopeMembers>> GetOverlappingScopes(ScopeMembers[] scopes)
    {
        var result = new List<Tuple<ScopeMembers, ScopeMembers>>();
        for (int i1 = 0; i1 < scopes.Length - 1; i1++)
        {
            var scope1 = scopes[i1];
            for (int i2 = i1 + 1; i2 < scopes.Length; i2++)
            {
                var scope2 = scopes[i2];
                foreach (var member in scope1.Members)
                {
                    if (scope2.ContainsMember(member))
                    {
                        result.Add(Tuple.Create(scope1, scope2));
                        break;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Lazy: each overlapping pair compares every rule of the first scope with every rule of the
    /// second, and work happens only as results are enumerated.
    /// </summary>
    private IEnumerable<IValidationConclusion> ValidateScopePairs(IEnumerable<Tuple<ScopeMembers, ScopeMembers>> scopePairs)
    {
        foreach (var scopes in scopePairs)
        {
            var (scope1, scope2) = scopes;
            foreach (var rule1 in scope1.Rules)
            {
                foreach (var rule2 in scope2.Rules)
                {
                    // A rule can appear in both scopes of a pair, so it is not compared with
                    // itself; only rules of the same RuleType are compared.
                    if (ReferenceEquals(rule2, rule1) || rule2.RuleType != rule1.RuleType)
                    {
                        continue;
                    }

                    // rule2 is validated with rule1 as the pattern; any conclusion means at least
                    // one compared property differs.
                    var differents = ValidateWithPattern(rule2, rule1);
                    if (differents.Any())
                    {
                        // One warning is emitted from each side, so each rule and scope gets its
                        // own entry pointing at the other.
                        yield return CreateConclusion(rule1, rule2, scope1.Scope, scope2.Scope, differents);
                        yield return CreateConclusion(rule2, rule1, scope2.Scope, scope1.Scope, differents);
                    }
                }
            }
        }
    }

    private IValidationConclusion CreateConclusion(IRuleData rule1, IRuleData rule2, BaseScopeData scope1, BaseScopeData scope2,
        IEnumerable<IValidationConclusion> internalConclusions)
    {
        return new OverlappingClassMemberConclusion(
            ConclusionKind.Warning,
            rule1,
            rule2,
            scope1,
            scope2,
            $"Overlapping class member with different values in {rule2} and {rule1}",
            validationKind: ValidationKind
            );
    }

    /// <summary>
    /// Mirror copies are left out of the comparison.
    /// </summary>
    private IEnumerable<IRuleData> GetRulesForValidation(IConstraintData constraint)
    {
        return constraint.Rules.Where(r => !r.IsMirrorCopy);
    }

    /// <summary>
    /// The default set is yielded first, followed by each constraint whose scope group is not
    /// custom.
    /// </summary>
    private IEnumerable<IConstraintData> GetConstraintsForValidation()
    {
        yield return Document.DefaultSet;
        foreach (var constraint in Document.Constraints.Where(c => !c.ScopeGroup.IsCustom))
        {
            yield return constraint;
        }
    }

    public override IEnumerable<IValidationConclusion> Validate()
    {
        // The rule arrays are materialised here, while the final comparison stays deferred until
        // the caller enumerates.
        var rulesForValidation = GetConstraintsForValidation().ToDictionary(c => c, c => GetRulesForValidation(c).ToArray());
        var scopes = GetScopesMembers(rulesForValidation);
        var scopePairs = GetOverlappingScopes(scopes.ToArray());
        return ValidateScopePairs(scopePairs);
    }
}
