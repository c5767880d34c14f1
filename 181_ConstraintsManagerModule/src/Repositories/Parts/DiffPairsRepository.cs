/*
 * Converts between XNet-based differential pair definitions and the net-level differential pair
 * scopes of a constraints document, in both directions. Packing merges the per-net diff pair
 * scopes behind each stored XNet pair definition into one diff pair scope over the XNets, but only
 * after checking that they share the name prefix, owner classes and rules. Unpacking expands each
 * such scope back into one diff pair per matching net pair. Both directions re-home the scope
 * under its owner classes, clone the three constraint kinds onto the new scope, re-register the
 * cloned rules and then strip rules from the old scope. The public pack, unpack and register
 * methods act only on ConstraintsDocument instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Edp.Interfaces.Extenstions;
using ConstraintsManager.Contracts.DataModels.Comparers;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Module.DataModels.XNets;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.UI.Infrastructure.Comparators;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Workspace;

#pragma warning disable CA1416

namespace ConstraintsManager.Module.Repositories.Parts
{
    /// <summary>
    /// Holds no per-document state; every method works on the document it is given, through the two
    /// injected repositories and the aggregate repository passed by callers.
    /// </summary>
    public class DiffPairsRepository : IDiffPairsRepository
    {
        /// <summary>
        /// Used to create diff pair scopes, attach them to classes, mark old ones removed and clear
        /// their rules, and to supply the default scope in FindScopeOwners.
        /// </summary>
        private readonly IScopesRepository scopesRepository;
        /// <summary>
        /// Passed to Clone on the pack path only; the unpack path uses repositories.Rules from its
        /// caller instead.
        /// </summary>
        private readonly IRulesRepository rulesRepository;

        public DiffPairsRepository(IScopesRepository scopesRepository, IRulesRepository rulesRepository)
        {
            this.scopesRepository = scopesRepository;
            this.rulesRepository = rulesRepository;
        }

        /// <summary>
        /// Returns true when at least one stored XNet pair was packed. Every pair that fails is
        /// reported as an error message and dropped from the document, so a later unpack cannot
        /// find it again.
        /// </summary>
        public bool PackXNetDiffPairs(IConstraintDocument document, IRepository repositories)
        {
            if (document is not ConstraintsDocument internalDocument)
            {
                return false;
            }

            var workspace = DxpHelper.GetWorkspace();
            // The messages manager brackets all additions between BeginUpdate and EndUpdate; the
            // finally block closes the batch even if packing throws.
            using var messagesManager = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false);

            messagesManager.Value.BeginUpdate();
            
            try
            {
                var anyPacked = false;
                // Iterates a snapshot because failed entries are removed from XNetDiffPairs inside
                // the loop, and changing the live list would break the enumeration.
                foreach (var xNetDiffPair in internalDocument.XNetDiffPairs.ToList())
                {
                    if (PackXNetDiffPair(document, xNetDiffPair, repositories))
                    {
                        anyPacked = true;
                    }
                    else
                    {
                        messagesManager.Value.AddMessage(
                            "[XNet DiffPair definition removed]",
                            $"XNet Differential Pair {xNetDiffPair.Scope.Name} could not be recreated. Differential Pairs based on these XNets will no longer be grouped together.",
                            "Constraint Manager",
                            document.DocumentName,
                            default,
                            default,
                            RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[TErrorLevel.eError],
                            false,
                            default,
                            default);
                        
                        // Removed only after the message is built, because the message reads the
                        // entry's scope name.
                        internalDocument.XNetDiffPairs.Remove(xNetDiffPair);
                    }
                }

                return anyPacked;
            }
            finally
            {
                messagesManager.Value.EndUpdate();
            }
        }

        /// <summary>
        /// Reverses packing. Each XNet diff pair scope becomes one diff pair scope per
        /// negative/positive net match found among the XNets' member nets. The constraints of the
        /// XNet scope are cloned onto each new scope, and the XNet scope's own rules are removed at
        /// the end. The XNetDiffPairs list itself is left in place.
        /// </summary>
        public void UnpackXNetDiffPairs(IConstraintDocument document, IRepository repositories)
        {
            if (document is not ConstraintsDocument internalDocument)
            {
                return;
            }

            foreach (var xNetDiffPair in internalDocument.XNetDiffPairs)
            {
                // Entries whose scope is not a ScopeData, or that have no net map in
                // DiffPairToScopes, are skipped silently.
                if (xNetDiffPair.Scope is ScopeData scope &&
                    internalDocument.DiffPairToScopes.TryGetValue(scope, out var diffPairNets))
                {
                    // Expands each live XNet in the pair into its member net scopes, looked up
                    // with EqualsOrIgnoreIdentity. The inner First throws if an XNet has no entry
                    // in XNetToScopes. The middle ToList fixes the filtered XNets before the
                    // expansion runs.
                    var xNetScopes = diffPairNets.Values
                        .Where(x => !x.IsDeleted)
                        .ToList()
                        .SelectMany(x => internalDocument.XNetToScopes
                            .Where(y => ((ScopeData)y.Key).EqualsOrIgnoreIdentity(x)).First().Value)
                        .ToList();

                    // The sequence is lazy, so the search and the scope creation run only when the
                    // loop below starts. That is after MarkDiffPairAsRemoved, so the search sees
                    // the document as it is once the old scope is marked removed.
                    var createdDiffPairs = repositories.DiffPairs
                        .FindNetPairsForDiffPair(
                            internalDocument,
                            xNetDiffPair.NegativeNetSuffix,
                            xNetDiffPair.PositiveNetSuffix,
                            xNetDiffPair.DiffPairPrefix,
                            xNetScopes,
                            assumeXNetScopesUnused: false);

                    // The list always starts with the default diff pair scope, so First is that
                    // default and the rest are the user classes that also hold the old scope.
                    var parentClasses = FindScopeOwners(document, scope, ScopeType.DifferentialPair);
                    var parentClass = parentClasses.First();

                    // Delete previously existing diff pair scope so that we get correct diff pair index suffixes
                    repositories.Scopes.MarkDiffPairAsRemoved(internalDocument, scope);

                    // Scope name should not contain the exact index which was used when created in XNet diff pair, but
                    // should instead set it to the index, when this diff pair scope was created.
                    var scopeIndex = 0;
                    // Appends ".{scopeIndex}" to each cloned name. The lambda captures the
                    // variable rather than its value, so each clone gets the index current at the
                    // moment Clone runs: 1 for the first created pair, 2 for the second, and so
                    // on.
                    NameManipulatorFunc removeScopeIndexFromName = name => $"{name}.{scopeIndex}";

                    foreach (var createdDiffPair in createdDiffPairs)
                    {
                        var (createdScope, createdNets) = createdDiffPair;

                        // Increment scope index for suffix
                        scopeIndex++;

                        // The new scope joins the default class through AddDiffPairScope together
                        // with its two nets. Each extra owner class is added next, so membership
                        // mirrors the old scope.
                        repositories.Scopes.AddDiffPairScope(
                            internalDocument,
                            parentClass,
                            createdScope,
                            createdNets);

                        foreach (var parent in parentClasses.Skip(1))
                        {
                            repositories.Scopes.AddScopeToClass(document, createdScope, parent);
                        }

                        // Each of the three constraint kinds is cloned only if the old scope had
                        // one and it supports cloning; otherwise the new scope gets nothing of
                        // that kind.
                        if (internalDocument.PhysicalConstraints.TryGetValue(
                            scope,
                            out var physicalConstraint))
                        {
                            if (physicalConstraint is ICloneableConstraintData cloneablePhysicalConstraint)
                            {
                                var newPhysicalConstraint =
                                    (IPhysicalConstraintData)cloneablePhysicalConstraint.Clone(
                                        createdScope,
                                        full: true,
                                        repositories.Rules,
                                        removeScopeIndexFromName);

                                internalDocument.PhysicalConstraints.Add(
                                    createdScope,
                                    newPhysicalConstraint);

                                // Register all cloned rules again
                                newPhysicalConstraint.Rules.ForEach(
                                    r => internalDocument.AddRule(r));
                            }
                        }

                        if (internalDocument.ElectricalNetsConstraints.TryGetValue(
                            scope,
                            out var electricalNetsConstraint))
                        {
                            if (electricalNetsConstraint is ICloneableConstraintData cloneableElectricalNetConstraint)
                            {
                                var newElectricalNetConstraint =
                                    (IElectricalNetsConstraintData)cloneableElectricalNetConstraint.Clone(
                                        createdScope,
                                        full: true,
                                        repositories.Rules,
                                        removeScopeIndexFromName);

                                internalDocument.ElectricalNetsConstraints.Add(
                                    createdScope,
                                    newElectricalNetConstraint);

                                // Register all cloned rules again
                                newElectricalNetConstraint.Rules.ForEach(
                                    r => internalDocument.AddRule(r));
                            }
                        }

                        if (internalDocument.ElectricalDiffPairsConstraints.TryGetValue(
                            scope,
                            out var electricalDiffPairsConstraint))
                        {
                            if (electricalDiffPairsConstraint is ICloneableConstraintData cloneableElectricalDiffPairConstraint)
                            {
                                var newElectricalDiffPairConstraint =
                                    (IElectricalDiffPairsConstraintData)cloneableElectricalDiffPairConstraint.Clone(
                                        createdScope,
                                        full: true,
                                        repositories.Rules,
                                        removeScopeIndexFromName);

                                internalDocument.ElectricalDiffPairsConstraints.Add(
                                    createdScope,
                                    newElectricalDiffPairConstraint);

                                // Synchronize differential pair rule from physical constraint rules
                                PhysicalDataHelper.SynchronizeDifferentialPairRoutingRuleFromPhysicalConstraint(
                                    repositories,
                                    internalDocument,
                                    createdScope,
                                    physicalConstraint);

                                // Register all cloned rules again
                                newElectricalDiffPairConstraint.Rules.ForEach(
                                    r => internalDocument.AddRule(r));
                            }
                        }
                    }
                    
                    // Runs once per XNet pair, after all new scopes have taken their clones, so
                    // the old scope's constraints are still readable throughout the loop.
                    repositories.Scopes.RemoveAllRulesFromScope(internalDocument, scope, repositories);
                }
            }
        }

        /// <summary>
        /// Collapses the net-level diff pairs behind one XNet pair record into a single diff pair
        /// scope over the XNets. Any failed check returns false before anything is changed. Once
        /// the search below yields a pair, the old scopes are removed, the new one is added,
        /// constraints are cloned from the first old scope, and the record's Scope is pointed at
        /// the new scope.
        /// </summary>
        private bool PackXNetDiffPair(
            IConstraintDocument document,
            IXNetDiffPairData xNetDiffPair,
            IRepository repositories)
        {
            var internalDocument = (ConstraintsDocument)document;
            var xNetDiffPairData = (XNetDiffPairData)xNetDiffPair;

            // Reverse index from each net scope to the live diff pair that holds it. ToDictionary
            // throws if one net appears in two live diff pairs.
            var xNetToDiffPairScopes = document
                .DiffPairToScopes
                .Where(kvp => !kvp.Key.IsDeleted)
                .SelectMany(kvp => kvp
                    .Value
                    .Values
                    .Select(s => (s, kvp.Key)))
                .ToDictionary(p => p.s, p => p.Key);

            // Compares with identities, so two distinct scopes that are otherwise equal both stay
            // in the set.
            var diffPairScopes = new HashSet<IScopeData>(new ScopeDataEqualityComparer(compareIdentities: true));
            foreach (var xNet in xNetDiffPair.XNets)
            {
                // Fails if any XNet has no member list, or if any member net is not part of a live
                // diff pair. For example, XNet CLK whose nets are CLK_1 and CLK_2 needs both nets
                // to sit in some diff pair.
                if (!document.XNetToScopes.TryGetValue(xNet, out var xNets))
                {
                    return false;
                }

                foreach (var net in xNets)
                {
                    if (!xNetToDiffPairScopes.TryGetValue(net, out var dps))
                    {
                        return false;
                    }

                    diffPairScopes.Add(dps);
                }
            }

            // Takes the set's first element; the rest must match it in rules, prefix and owners.
            // With no XNets in the record the set is empty and First throws.
            var diffPairScope = diffPairScopes.First();
            var parentClasses = FindScopeOwners(document, diffPairScope, ScopeType.DifferentialPair);
            
            if (!diffPairScope.Name.StartsWith(xNetDiffPair.DiffPairPrefix))
            {
                return false;
            }

            foreach (var dp in diffPairScopes.Skip(1))
            {
                if (!AreRulesEqual(document, diffPairScope, dp))
                {
                    return false;
                }

                if (!dp.Name.StartsWith(xNetDiffPair.DiffPairPrefix))
                {
                    return false;
                }

                var parents = FindScopeOwners(document, dp, ScopeType.DifferentialPair);
                // Owner lists are compared in order, so the same classes listed in a different
                // order also fail the check.
                if(!parentClasses.SequenceEqual(parents))
                {
                    return false;
                }
            }

            // Pairs the XNets themselves by suffix. ToList is needed because the result is
            // enumerated once to test for emptiness and once to take the first pair; each
            // enumeration would create new scopes.
            var result = FindNetPairsForDiffPair(
                document,
                xNetDiffPair.NegativeNetSuffix,
                xNetDiffPair.PositiveNetSuffix,
                xNetDiffPair.DiffPairPrefix,
                xNetDiffPair.XNets).ToList();

            if (result.IsEmpty())
            {
                return false;
            }
            
            // Nothing is removed until the pairing above has succeeded, so a false return leaves
            // the document untouched.
            foreach (var dp in diffPairScopes)
            {
                scopesRepository.MarkDiffPairAsRemoved(document, dp);
            }
            
            var (dp2, diffPairs) = result.First();
            // Clears a deleted scope that equals the new one out of the user classes before the
            // new scope is added.
            RemoveDeletedScopeIfExists(document, dp2);

            var parent = parentClasses.First();
            scopesRepository.AddDiffPairScope(document, parent, dp2, diffPairs);
            foreach (var otherParent in parentClasses.Skip(1))
            {
                scopesRepository.AddScopeToClass(document, dp2, otherParent);
            }
            xNetDiffPairData.Scope = dp2;

            // Constraints come from the first old diff pair only; the equal-rules check above is
            // what lets it stand for all of them.
            if (document.PhysicalConstraints.TryGetValue(diffPairScope, out var physicalConstraint))
            {
                if (physicalConstraint is ICloneableConstraintData cloneablePhysicalConstraint)
                {
                    var newPhysicalConstraint =
                        (IPhysicalConstraintData)cloneablePhysicalConstraint.Clone(
                            dp2,
                            full: true,
                            rulesRepository,
                            RemoveDiffPairRuleNameIndexSuffix);
            
                    internalDocument.PhysicalConstraints.Add(dp2, newPhysicalConstraint);
            
                    // Register all cloned rules again
                    newPhysicalConstraint.Rules.ForEach(
                        r => internalDocument.AddRule(r));
                }
            }
            
            if (document.ElectricalNetsConstraints.TryGetValue(diffPairScope, out var electricalNetsConstraint))
            {
                if (electricalNetsConstraint is ICloneableConstraintData cloneableElectricalNetConstraint)
                {
                    var newElectricalNetConstraint =
                        (IElectricalNetsConstraintData)cloneableElectricalNetConstraint.Clone(
                            dp2,
                            full: true,
                            rulesRepository,
                            RemoveDiffPairRuleNameIndexSuffix);
            
                    internalDocument.ElectricalNetsConstraints.Add(dp2, newElectricalNetConstraint);
            
                    // Register all cloned rules again
                    newElectricalNetConstraint.Rules.ForEach(
                        r => internalDocument.AddRule(r));
                }
            }
            
            if (document.ElectricalDiffPairsConstraints.TryGetValue(diffPairScope, out var electricalDiffPairsConstraint))
            {
                if (electricalDiffPairsConstraint is ICloneableConstraintData cloneableElectricalDiffPairConstraint)
                {
                    var newElectricalDiffPairConstraint =
                        (IElectricalDiffPairsConstraintData)cloneableElectricalDiffPairConstraint.Clone(
                            dp2,
                            full: true,
                            rulesRepository,
                            RemoveDiffPairRuleNameIndexSuffix);
            
                    internalDocument.ElectricalDiffPairsConstraints.Add(dp2, newElectricalDiffPairConstraint);
            
                    // Synchronize differential pair rule from physical constraint rules
                    PhysicalDataHelper.SynchronizeDifferentialPairRoutingRuleFromPhysicalConstraint(
                        repositories,
                        document,
                        dp2,
                        physicalConstraint);
            
                    // Register all cloned rules again
                    newElectricalDiffPairConstraint.Rules.ForEach(
                        r => internalDocument.AddRule(r));
                }
            }
            
            // Rules are cleared from every old diff pair scope only after the clones exist,
            // because cloning reads diffPairScope's constraints.
            foreach (var oldDiffPairScope in diffPairScopes)
            {
                scopesRepository.RemoveAllRulesFromScope(document, oldDiffPairScope, repositories);
            }

            return true;
        }

        /// <summary>
        /// Returns the default scope of the given type first, then every non-predefined class of
        /// that type whose members include the scope. For example, a pair held in user class HS
        /// yields [default, HS]. Pack and unpack both rely on the list never being empty.
        /// </summary>
        private List<IScopeData> FindScopeOwners(IConstraintDocument document, IScopeData scope, ScopeType scopeType)
        {
            var result = new List<IScopeData>() { scopesRepository.GetDefaultScope(scopeType) };

            foreach (var (s, containedScopes) in document.Scopes[scopeType])
            {
                if (!s.IsPredefined && containedScopes.Any(s => s.Equals(scope)))
                {
                    result.Add(s);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Greedy match on the last dot-number group: "Width.3" becomes "Width", "a.b.12" becomes
        /// "a.b". A name with no such tail, such as "Width", comes back unchanged, and null also
        /// comes back as null.
        /// </summary>
        private string? RemoveDiffPairRuleNameIndexSuffix(string? name)
        {
            var regex = new Regex(@"^(.*)\.\d+$");
            var match = regex.Match(name ?? string.Empty);
            return !match.Success ? name : match.Groups[1].Value;
        }

        /// <summary>
        /// Two scopes count as equal when, for each of the physical, electrical-nets and
        /// electrical-diff-pair constraints, both have one or neither does, and when both do, their
        /// rule lists match under RuleDataComparer.
        /// </summary>
        private bool AreRulesEqual(IConstraintDocument document, IScopeData scope1, IScopeData scope2)
        {
            var comparer = new RuleDataComparer();

            var hasPhysicalConstraint1 = document.PhysicalConstraints.TryGetValue(scope1, out var physicalConstraint1);
            var hasPhysicalConstraint2 = document.PhysicalConstraints.TryGetValue(scope2, out var physicalConstraint2);

            if (hasPhysicalConstraint1 != hasPhysicalConstraint2)
            {
                return false;
            }

            if (hasPhysicalConstraint1)
            {
                var rules1 = physicalConstraint1!.Rules;
                var rules2 = physicalConstraint2!.Rules;

                if (!CompareRules(rules1, rules2, comparer))
                {
                    return false;
                }
            }

            var hasElectricalNetsConstraint1 = document.ElectricalNetsConstraints.TryGetValue(scope1, out var electricalNetsConstraint1);
            var hasElectricalNetsConstraint2 = document.ElectricalNetsConstraints.TryGetValue(scope2, out var electricalNetsConstraint2);

            if (hasElectricalNetsConstraint1 != hasElectricalNetsConstraint2)
            {
                return false;
            }

            if (hasElectricalNetsConstraint1)
            {
                var rules1 = electricalNetsConstraint1!.Rules;
                var rules2 = electricalNetsConstraint2!.Rules;

                if (!CompareRules(rules1, rules2, comparer))
                {
                    return false;
                }
            }

            var hasElectricalDiffPairsConstraint1 = document.ElectricalDiffPairsConstraints.TryGetValue(scope1, out var electricalDiffPairsConstraint1);
            var hasElectricalDiffPairsConstraint2 = document.ElectricalDiffPairsConstraints.TryGetValue(scope2, out var electricalDiffPairsConstraint2);

            if (hasElectricalDiffPairsConstraint1 != hasElectricalDiffPairsConstraint2)
            {
                return false;
            }

            if (hasElectricalDiffPairsConstraint1)
            {
                var rules1 = electricalDiffPairsConstraint1!.Rules;
                var rules2 = electricalDiffPairsConstraint2!.Rules;

                if (!CompareRules(rules1, rules2, comparer))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires the same count and, for each rule in the first list, some rule in the second
        /// that the comparer finds equal; order does not matter.
        /// </summary>
        private bool CompareRules(
            IReadOnlyList<IRuleData> rules1,
            IReadOnlyList<IRuleData> rules2,
            RuleDataComparer comparer)
        {
            return rules1.Count == rules2.Count &&
                rules1.All(ruleData => rules2.Any(r => comparer.Equals(ruleData, r)));
        }

        /// <summary>
        /// Stores or replaces the record that lets a later pack rebuild the XNet pair. An earlier
        /// record is replaced only if it holds this exact scope object (reference equality); an
        /// equal but distinct scope object does not replace it.
        /// </summary>
        public void RegisterxNetDiffPair(
            IConstraintDocument document,
            IScopeData diffPairScope,
            string prefix,
            string positiveSuffix,
            string negativeSuffix,
            IEnumerable<IScopeData> nets)
        {
            if (document is not ConstraintsDocument internalDocument)
            {
                return;
            }

            internalDocument.XNetDiffPairs.RemoveAll(d => ReferenceEquals(d.Scope, diffPairScope));

            var xNetDiffPair = new XNetDiffPairData()
            {
                Scope = diffPairScope,
                DiffPairPrefix = prefix,
                PositiveNetSuffix = positiveSuffix,
                NegativeNetSuffix = negativeSuffix
            };
            
            xNetDiffPair.XNets.AddRange(nets);
            
            internalDocument.XNetDiffPairs.Add(xNetDiffPair);
        }

        /// <summary>
        /// Lazy iterator. Nothing, not even the null check, runs until enumeration starts, and each
        /// enumeration creates fresh scopes through CreateDiffPairScope. It yields one new diff
        /// pair scope per negative-suffix scope that has a positive partner with the same base
        /// name. Deleted input scopes are ignored. If the document has no DifferentialPair entry in
        /// ScopesByType, the sequence is empty.
        /// </summary>
        public IEnumerable<(IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>)> FindNetPairsForDiffPair(
            IConstraintDocument document,
            string negativeSuffix,
            string positiveSuffix,
            string diffPairPrefix,
            IEnumerable<IScopeData> scopes,
            bool assumeXNetScopesUnused = false)
        {
            if (scopes == null)
                yield break;

            if (!document.ScopesByType.TryGetValue(ScopeType.DifferentialPair, out var netScopes))
                yield break;

            var scopeList = scopes.Where(s => !s.IsDeleted).ToList();
            var usedNetScopes = new HashSet<IScopeData>();

            // Find already used net scopes not needed to be re-evaluated
            foreach (var diffPairScope in netScopes.Where(scope => !scope.IsClass && !scope.IsDeleted).ToList())
            {
                if (document.DiffPairToScopes.TryGetValue(
                    diffPairScope,
                    out var diffPairNetScopes))
                {
                    foreach (var netScope in diffPairNetScopes.Values)
                    {
                        usedNetScopes.Add(netScope);

                        if (!assumeXNetScopesUnused &&
                            netScope.ScopeType == ScopeType.XNet &&
                            document.XNetToScopes.TryGetValue(netScope, out var xNetScopes))
                        {
                            foreach (var xNetScope in xNetScopes)
                            {
                                usedNetScopes.Add(xNetScope);
                            }
                        }
                    }
                }
            }

            var positiveNetMatches = GetPositiveNetMatches(
                usedNetScopes,
                scopeList,
                positiveSuffix);

            foreach (var scope in scopeList)
            {
                if (usedNetScopes.Contains(scope))
                {
                    continue;
                }

                // Search for matching negative net to net scope
                var negativeSuffixPosition = scope
                    .Name
                    .LastIndexOf(negativeSuffix, StringComparison.OrdinalIgnoreCase);

                if (negativeSuffixPosition < 0)
                {
                    continue;
                }

                // Example: "clk_n" with negative suffix "_N" gives base "clk". It matches the
                // positive entry "CLK_P" because the lookup ignores case, and with prefix "DP_"
                // the new scope is named "DP_clk".
                var prefix = GetNameWithoutSuffix(scope.Name, negativeSuffixPosition, negativeSuffix.Length);

                // Skips a scope that is its own positive match, which can happen when one name
                // carries both suffixes.
                if (!positiveNetMatches.TryGetValue(prefix, out var positiveNetScope) ||
                    Equals(positiveNetScope, scope))
                {
                    continue;
                }

                var diffPairScope = scopesRepository.CreateDiffPairScope(
                    (diffPairPrefix ?? string.Empty) + prefix,
                    Array.Empty<IScopeData>());

                // The new scope is created with no members; the net map is returned beside it, and
                // callers pass it to AddDiffPairScope.
                IReadOnlyDictionary<DiffPairNetType, IScopeData> result = new Dictionary<DiffPairNetType, IScopeData>
                {
                    { DiffPairNetType.Negative, scope },
                    { DiffPairNetType.Positive, positiveNetScope }
                };

                yield return (diffPairScope, result);
            }
        }

        /// <summary>
        /// Maps each unused scope's base name, with the last positive suffix removed, to that
        /// scope. Keys ignore case. Add throws if two scopes reduce to the same base name, such as
        /// "A_P" and "a_p".
        /// </summary>
        private IReadOnlyDictionary<string, IScopeData> GetPositiveNetMatches(
            HashSet<IScopeData> usedNetScopes,
            IEnumerable<IScopeData> scopes,
            string positiveNetPattern)
        {
            var returnResult = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);

            foreach (var scope in scopes)
            {
                if (usedNetScopes.Contains(scope))
                {
                    continue;
                }

                var positiveSuffixPosition = scope
                    .Name
                    .LastIndexOf(positiveNetPattern, StringComparison.OrdinalIgnoreCase);

                // A position of 0 means the name starts with the suffix or is only the suffix, so
                // it is skipped. The negative side accepts position 0.
                if (positiveSuffixPosition <= 0)
                {
                    continue;
                }

                returnResult.Add(
                    GetNameWithoutSuffix(scope.Name, positiveSuffixPosition, positiveNetPattern.Length),
                    scope);
            }

            return returnResult;
        }

        /// <summary>
        /// Removes patternSize characters at suffixPosition when that range lies inside the name.
        /// For example, ("CLK_P", 3, 2) gives "CLK". Otherwise it falls back to cutting everything
        /// from suffixPosition on.
        /// </summary>
        private string GetNameWithoutSuffix(string name, int suffixPosition, int patternSize)
        {
            return suffixPosition >= 0 &&
                suffixPosition < name.Length &&
                patternSize > 0 &&
                (suffixPosition + patternSize) <= name.Length
                    ? name.Remove(suffixPosition, patternSize)
                    : name.Substring(0, suffixPosition);
        }

        /// <summary>
        /// Looks through the user diff pair classes for a member equal to the scope that is flagged
        /// deleted, and marks the first one found as removed. Predefined classes are skipped, and
        /// at most one such scope is handled.
        /// </summary>
        private void RemoveDeletedScopeIfExists(IConstraintDocument document, IScopeData scope)
        {
            foreach (var (scopeClass, containedScopes) in document.Scopes[ScopeType.DifferentialPair])
            {
                if (scopeClass.IsPredefined)
                {
                    continue;
                }

                var potentialDeletedScope = containedScopes.FirstOrDefault(s => s.Equals(scope));
                if (potentialDeletedScope != null &&
                    potentialDeletedScope.IsDeleted)
                {
                    scopesRepository.MarkDiffPairAsRemoved(document, potentialDeletedScope);
                    break;
                }
            }
        }
    }
}
