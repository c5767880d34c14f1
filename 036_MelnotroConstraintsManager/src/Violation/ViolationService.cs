/*
 * Caches rule-violation results for a constraint document and keeps three views in step: a flat
 * list of all results, a map from each rule to its results, and a map from each constraint set to
 * its rules' combined results. Full reloads come from the checker's stored results or from a fresh
 * full check. Checks of one set or one rule first remove that part's cached results, then add the
 * new ones. A successful load or check raises OnDocumentViolationResultsChanged, while a null
 * answer from the checker returns early without it.
 */
using Melnotro.ConstraintsManager.Abstractions;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Melnotro.ConstraintsManager.Violation
{
    public class ViolationResult : IViolationResult
    {
        public ViolationResult(uint ruleUniqueId, string description, bool isWaived = false)
        {
            RuleUniqueId = ruleUniqueId;
            // Null becomes empty and each Environment.NewLine sequence becomes a space. Only the
            // platform's sequence is matched, so on Windows a lone \n stays.
            Description = (description ?? string.Empty).Replace(Environment.NewLine, " ");
            IsWaived = isWaived;
        }

        public uint RuleUniqueId { get; }

        public string Description { get; }

        public bool IsWaived { get; }
    }

    public class ViolationService : IViolationService
    {
        private readonly IConstraintDocument document;
        private readonly IDrcViolationChecker violationChecker;
        /// <summary>
        /// Flat list of every cached result, read directly by HasViolations and by the
        /// parameterless GetViolations.
        /// </summary>
        private readonly List<IViolationResult> violations = new();
        /// <summary>
        /// A rule has an entry only when the checker returned results under its ObjectUniqueId.
        /// </summary>
        private readonly Dictionary<IRuleData, List<IViolationResult>> ruleDataToViolationsMap = new();
        /// <summary>
        /// After a full fill, only sets with at least one result have an entry.
        /// </summary>
        private readonly Dictionary<IConstraintData, IReadOnlyList<IViolationResult>> constraintsToViolationsMap = new();


        public event EventHandler? OnDocumentViolationResultsChanged;

        public ViolationService(IConstraintDocument document, IDrcViolationChecker violationChecker)
        {
            this.document = document;
            this.violationChecker = violationChecker;
        }

        public bool HasViolations => violations.Count > 0;

        /// <summary>
        /// Clears all caches first, so a null read leaves the service empty and raises no event.
        /// </summary>
        public void InitializeViolations()
        {
            this.violations.Clear();
            this.constraintsToViolationsMap.Clear();
            this.ruleDataToViolationsMap.Clear();
            var viols = this.violationChecker.TryReadViolations();
            if (viols is null)
            {
                return;
            }

            FillViolationsFromDocument(viols);
            OnOnDocumentViolationResultsChanged();
        }

        /// <summary>
        /// Like InitializeViolations but runs a full check. It returns the flat list itself, not a
        /// copy.
        /// </summary>
        public IReadOnlyList<IViolationResult> RunViolationCheck()
        {
            this.violations.Clear();
            this.constraintsToViolationsMap.Clear();
            this.ruleDataToViolationsMap.Clear();

            var viols = this.violationChecker.GetViolations();
            if (viols is null)
            {
                return Array.Empty<IViolationResult>();
            }

            FillViolationsFromDocument(viols);
            OnOnDocumentViolationResultsChanged();

            return this.GetViolations();
        }

        /// <summary>
        /// Adds every result to the flat list, then walks each set and its rules, skipping any rule
        /// with no id or no entry under its id. Example: for {7: [a,b]}, with one set whose rules
        /// have ids 7 and 9, the id-7 rule maps to [a,b], the id-9 rule is skipped, and the set
        /// maps to [a,b]. Results under ids no rule has stay only in the flat list. A rule object
        /// must appear in one set only, because Add throws on a repeated key.
        /// </summary>
        private void FillViolationsFromDocument(IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> validationResults)
        {
            this.violations.AddRange(validationResults.SelectMany(x => x.Value));

            foreach (var constraint in this.GetConstraints())
            {
                List<IViolationResult> constraintViolations = new List<IViolationResult>();
                foreach (var rule in constraint.Rules)
                {
                    if (!rule.ObjectUniqueId.HasValue)
                    {
                        continue;
                    }
                    
                    if (!validationResults.ContainsKey(rule.ObjectUniqueId.Value))
                    {
                        continue;
                    }

                    var violations = validationResults[rule.ObjectUniqueId.Value].ToList();

                    this.ruleDataToViolationsMap.Add(rule, violations);
                    constraintViolations.AddRange(violations);
                }
                
                if (constraintViolations.Any())
                {
                    this.constraintsToViolationsMap.Add(constraint, constraintViolations);
                }
            }
        }

        /// <summary>
        /// Holds the document's sets with DefaultSet appended last, so DefaultSet takes part in
        /// full fills and in rule lookups.
        /// </summary>
        private IList<IConstraintData> GetConstraints()
        {
            var constraints = new List<IConstraintData>();
            constraints.AddRange(this.document.Constraints);
            constraints.Add(this.document.DefaultSet);

            return constraints;
        }
        
        /// <summary>
        /// When the set has an entry, its combined results leave the flat list and all its rules
        /// leave the rule map. Otherwise each rule's own cached results are removed one by one. The
        /// set is then mapped to all returned results, even an empty list, so GetViolations for
        /// this set is non-null afterwards.
        /// </summary>
        public IReadOnlyList<IViolationResult> RunViolationCheck(IConstraintData constraintData)
        {
            if (this.constraintsToViolationsMap.ContainsKey(constraintData))
            {
                var existingViolations = this.constraintsToViolationsMap[constraintData];
                this.constraintsToViolationsMap.Remove(constraintData);
                foreach (var existingViolation in existingViolations)
                {
                    // List.Remove drops the first equal entry for each result.
                    this.violations.Remove(existingViolation);   
                }
                
                foreach (var rule in constraintData.Rules)
                {
                    this.ruleDataToViolationsMap.Remove(rule);
                }
            }
            else
            {
                foreach (var rule in constraintData.Rules)
                {
                    if (this.ruleDataToViolationsMap.TryGetValue(rule, out var ruleViolations))
                    {
                        foreach (var existingViolation in ruleViolations)
                        {
                            this.violations.Remove(existingViolation);
                        }

                        this.ruleDataToViolationsMap.Remove(rule);
                    }
                }
            }

            // On null the old results are already gone, so the set ends with no cached results and
            // no event is raised.
            var violationDictionary = this.violationChecker.GetViolations(constraintData);
            if (violationDictionary is null)
            {
                return Array.Empty<IViolationResult>();
            }

            this.violations.AddRange(violationDictionary.SelectMany(x => x.Value));
            this.constraintsToViolationsMap.Add(constraintData, violationDictionary.SelectMany(x => x.Value).ToList());

            foreach (var rule in constraintData.Rules)
            {
                if (!rule.ObjectUniqueId.HasValue)
                {
                    continue;
                }

                if (!violationDictionary.ContainsKey(rule.ObjectUniqueId.Value))
                {
                    continue;
                }

                var violations = violationDictionary[rule.ObjectUniqueId.Value].ToList();
                this.ruleDataToViolationsMap.Add(rule, violations);
            }

            this.OnOnDocumentViolationResultsChanged();
            return this.GetViolations(constraintData);
        }

        /// <summary>
        /// Rechecks one rule. Only the first set that holds the rule is found, and in that set
        /// entry this rule's old results are replaced by its new ones.
        /// </summary>
        public IReadOnlyList<IViolationResult> RunViolationCheck(IRuleData ruleData)
        {
            // Stays null when no set holds the rule; then only the flat list and the rule map are
            // updated.
            IConstraintData? constraintData = null;
            foreach (var constraint in this.GetConstraints())
            {
                if (!constraint.Rules.Contains(ruleData))
                {
                    continue;
                }

                constraintData = constraint;
                break;
            }

            // Nothing is removed when the rule had no cached results.
            if (this.ruleDataToViolationsMap.ContainsKey(ruleData))
            {
                var existingViolations = this.ruleDataToViolationsMap[ruleData];
                this.ruleDataToViolationsMap.Remove(ruleData);
                foreach (var existingViolation in existingViolations)
                {
                    this.violations.Remove(existingViolation);   
                }

                // The stored list is read-only, so a copy without the rule's old results is built
                // and stored back.
                if (constraintData != null && this.constraintsToViolationsMap.ContainsKey(constraintData))
                {
                    var remaining = this.constraintsToViolationsMap[constraintData].ToList();
                    foreach (var existingViolation in existingViolations)
                    {
                        remaining.Remove(existingViolation);
                    }

                    this.constraintsToViolationsMap[constraintData] = remaining;
                }
            }

            // On null the old results are already gone, so the rule ends with none cached and no
            // event is raised.
            var violationDictionary = this.violationChecker.GetViolations(ruleData);
            if (violationDictionary is null)
            {
                return Array.Empty<IViolationResult>();
            }

            this.violations.AddRange(violationDictionary.SelectMany(x => x.Value));
            if (constraintData != null)
            {
                // Example: a set holding [a,b] from rule R1 and [c] from R2, when R2 is rechecked
                // and returns d, goes from [a,b,c] to [a,b] to [a,b,d].
                var constraintViolations = this.constraintsToViolationsMap.ContainsKey(constraintData)
                    ? this.constraintsToViolationsMap[constraintData].ToList()
                    : new List<IViolationResult>();
                constraintViolations.AddRange(violationDictionary.SelectMany(x => x.Value));
                this.constraintsToViolationsMap[constraintData] = constraintViolations;
            }
            // Add cannot hit an existing key here, since the rule's entry was removed above if it
            // existed.
            this.ruleDataToViolationsMap.Add(ruleData, violationDictionary.SelectMany(x => x.Value).ToList());
            this.OnOnDocumentViolationResultsChanged();
            return this.GetViolations(ruleData);
        }

        /// <summary>
        /// Returns the live list, so later loads and checks change what an earlier caller holds.
        /// </summary>
        public IReadOnlyList<IViolationResult> GetViolations()
        {
            return this.violations;
        }

        /// <summary>
        /// Returns null rather than an empty list when the rule has no entry.
        /// </summary>
        public IReadOnlyList<IViolationResult>? GetViolations(IRuleData ruleData)
        {
            return this.ruleDataToViolationsMap.ContainsKey(ruleData) ? this.ruleDataToViolationsMap[ruleData] : null;
        }
        
        /// <summary>
        /// Returns null when the set has no entry; a full fill leaves sets without results
        /// unmapped.
        /// </summary>
        public IReadOnlyList<IViolationResult>? GetViolations(IConstraintData constraint)
        {
            return  this.constraintsToViolationsMap.ContainsKey(constraint) ? this.constraintsToViolationsMap[constraint] : null;
        }

        protected virtual void OnOnDocumentViolationResultsChanged()
        {
            // Sent with empty event args after every load or check that got a non-null answer.
            OnDocumentViolationResultsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
