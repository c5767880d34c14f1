/*
 * Assigns a TempPriority number to each rule of a set of constraints. Each rule is first put, with
 * its parent constraint, into a bucket chosen from the constraint's scope group type and class
 * flag, and then each bucket is split by rule type. Custom buckets are sorted by InternalPriority.
 * Every other bucket gets a provisional index as a tie-breaker and is sorted by whether its scope
 * group is predefined, by scope priorities and counts, and by its Measure-To scope. Each sorted
 * list is then numbered from the bucket's enum value times 1000, so every rule that lands in a
 * bucket has its TempPriority overwritten.
 */
namespace Melnotro.ConstraintsManager.Implementation
{
    using Abstractions.DataModel;
    using Abstractions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class RulesPriority
    {
        /// <summary>
        /// The enum's integer value is both the bucket's array index and, times 1000, the base of
        /// the final TempPriority: NetClass is 12, so its rules get 12000, 12001 and so on. Custom
        /// must stay at 0 and All must stay the largest value, because the array size is taken from
        /// the maximum.
        /// </summary>
        private enum PriorityGroup
        {
            // Ordered as in Board Level
            Custom = 0,
            Pad, PadClass,
            Component, ComponentClass,
            Polygon, PolygonClass,
            xSignal, xSignalClass,
            Diffpair, DiffpairClass,
            Net, NetClass,
            All
        }

        public static void AssignTempPriority(IEnumerable<IConstraintData> constraints)
        {
            // This is the highest enum value (All, 13), so the array has one slot per group value;
            // a bucket stays null until a rule is added to it.
            var lastGroupIndex = (int)Enum.GetValues(typeof(PriorityGroup)).Cast<PriorityGroup>().Max();
            var rulesPriorityByGroups = new HashSet<RuleInfo>[lastGroupIndex + 1];
            foreach (var constraint in constraints)
            {
                foreach (var rule in constraint.Rules)
                {
                    // Each rule lands in at most one bucket. A scope group type that matches no
                    // branch leaves the rule out of every bucket, so its TempPriority is not
                    // touched.
                    if (constraint.ScopeGroup.GroupType == ScopeGroupType.Custom)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.Custom, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Component && !constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.Component, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Component && constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.ComponentClass, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Polygon && !constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.Polygon, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Polygon && constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.PolygonClass, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.xSignal && !constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.xSignal, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.xSignal && constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.xSignalClass, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Diffpair && !constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.Diffpair, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Diffpair && constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.DiffpairClass, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Net && !constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.Net, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Net && constraint.ScopeGroup.IsClass)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.NetClass, rule, constraint);
                    }
                    else if (constraint.ScopeGroup.GroupType == ScopeGroupType.Board)
                    {
                        rulesPriorityByGroups.Add(PriorityGroup.All, rule, constraint);
                    }
                }
            }

            // Groups are visited by index, but each bucket is numbered from its own base, so the
            // visiting order does not change the result.
            for (var groupIndex = 0; groupIndex <= lastGroupIndex; groupIndex++)
            {
                var rulesByGroup = rulesPriorityByGroups[groupIndex];
                if (rulesByGroup == null)
                {
                    continue;
                }
                var priorityGroup = (PriorityGroup)groupIndex;
                // Rules of different types are sorted and numbered separately, and each list
                // restarts at the bucket base, so two rules of different types in one bucket can
                // get the same TempPriority.
                var rulesByTypes = GroupByRuleTypes(rulesByGroup);
                foreach (var rulesGroupByTypes in rulesByTypes.Values)
                {
                    // Sort constraints accordingly to suit new temporary priorities
                    if (priorityGroup == PriorityGroup.Custom)
                    {
                        // Every list here holds one rule type, so the type comparison is always 0
                        // and InternalPriority alone sets the order; List.Sort is unstable, so
                        // rules with equal InternalPriority may come out in any order.
                        rulesGroupByTypes.Sort((r1, r2) =>
                        {
                            var typeComparison = r1.RuleData.RuleType.CompareTo(r2.RuleData.RuleType);
                            return typeComparison != 0 ? typeComparison : r1.RuleData.InternalPriority.CompareTo(r2.RuleData.InternalPriority);
                        });
                    }
                    else
                    {
                        // Sets a provisional TempPriority from the current list order, which
                        // follows HashSet enumeration; the comparer below reads it as its last
                        // tie-breaker, and it is overwritten afterwards.
                        var index = 0;
                        rulesGroupByTypes.ForEach(r =>
                        {
                            r.RuleData.TempPriority = (uint)index;
                            index++;
                        });

                        rulesGroupByTypes.Sort((r1, r2) =>
                        {
                            // Standard gets highest priority
                            var isR1ParentConstraintPredefined = r1.ParentConstraint.ScopeGroup.IsPredefined;
                            // false sorts before true, so rules whose parent constraint's scope
                            // group is not predefined come first.
                            var typeComparison = isR1ParentConstraintPredefined.CompareTo(r2.ParentConstraint.ScopeGroup.IsPredefined);
                            if (typeComparison != 0)
                            {
                                return typeComparison;
                            }

                            // Redundant all good
                            if (r1.RuleData == r2.RuleData)
                            {
                                return 0;
                            }

                            // Compare by parts priority
                            foreach (var scope in orderedScopeTypes)
                            {
                                // For each scope type in the fixed order, the first scope of that
                                // type in each rule is ranked; a rule that lacks the type gets
                                // Int32.MaxValue and sorts after one that has it. For example, a
                                // user Net scope (4) sorts before a predefined Net scope (5).
                                var r1s = GetScopeTypePriority(r1.RuleData.ScopesData.Where(s => s.Type == scope).FirstOrDefault());
                                var r2s = GetScopeTypePriority(r2.RuleData.ScopesData.Where(s => s.Type == scope).FirstOrDefault());
                                typeComparison = r1s.CompareTo(r2s);
                                if (typeComparison != 0)
                                {
                                    return typeComparison;
                                }

                                // When the ranks are equal, the rule with the smaller
                                // GetScopeTypeCount for this type comes first; only when both
                                // values tie does the next scope type decide.
                                var r1c = GetScopeTypeCount(scope, r1.RuleData.ScopesData);
                                var r2c = GetScopeTypeCount(scope, r2.RuleData.ScopesData);
                                typeComparison = r1c.CompareTo(r2c);
                                if (typeComparison != 0)
                                {
                                    return typeComparison;
                                }
                            }

                            // Same scopes, check priority inside the project
                            var priorityComparison = r1.RuleData.TempPriority.CompareTo(r2.RuleData.TempPriority);

                            // Binary - check Measure-To
                            var r1Data = r1.RuleData as Implementation.Rules.BinaryRuleData;
                            var r2Data = r2.RuleData as Implementation.Rules.BinaryRuleData;
                            // A rule counts as binary only when it is a BinaryRuleData with a
                            // non-null MeasureTo; any other rule data type gives false.
                            var r1Binary = r1Data?.MeasureTo != null;
                            var r2Binary = r2Data?.MeasureTo != null;
                            // The arguments are reversed, so a rule with a Measure-To scope sorts
                            // before one without.
                            typeComparison = r2Binary.CompareTo(r1Binary);
                            if (typeComparison != 0)
                            {
                                return typeComparison;
                            }
                            // This is reached only when both rules are non-binary, because a mixed
                            // pair has already returned; the provisional index then decides.
                            if (!r1Binary || !r2Binary)
                            {
                                return priorityComparison;
                            }

                            // Both rules are binary here: the Measure-To scope with the lower
                            // GetMeasureToPriority value comes first, and the provisional index
                            // breaks ties.
                            var r1m = GetMeasureToPriority(r1Data.MeasureTo);
                            var r2m = GetMeasureToPriority(r2Data.MeasureTo);
                            typeComparison = r1m.CompareTo(r2m);
                            return typeComparison != 0 ? typeComparison : priorityComparison;
                        });
                    }

                    // Set final priorities with proper group offset
                    var baseIndex = (uint)(groupIndex * 1000);
                    // The final value is the bucket base plus the sorted position: the third rule
                    // of a Net bucket (index 11) gets 11002.
                    var indexInGroup = 0;
                    rulesGroupByTypes.ForEach(r =>
                    {
                        r.RuleData.TempPriority = baseIndex + (uint)indexInGroup;
                        indexInGroup++;
                    });
                }
            }
        }

        /// <summary>
        /// Sets the order in which the comparer checks scope types, so an earlier type decides
        /// before any later one. Primitive is listed but has no case in GetScopeTypePriority, so
        /// both sides rank Int32.MaxValue there and only the part count can separate them.
        /// </summary>
        private static List<ScopeType> orderedScopeTypes =
            new List<ScopeType>
            {
                ScopeType.Board,
                ScopeType.Edge,
                ScopeType.Primitive,
                ScopeType.Net,
                ScopeType.NetClass,
                ScopeType.DifferentNetObjects,
                ScopeType.DifferentNetObjectsClass,
                ScopeType.SameNetObjects,
                ScopeType.SameNetObjectsClass,
                ScopeType.UnspecifiedRegion,
                ScopeType.UnspecifiedRegionClass,
                ScopeType.Via,
                ScopeType.Via2ViaClass,
                ScopeType.Polygon,
                ScopeType.PolygonClass,
                ScopeType.Component,
                ScopeType.ComponentClass
            };

        /// <summary>
        /// A non-predefined Measure-To scope reuses the scope type ranking (0 to 30 for types with
        /// a case), so a user scope sorts before the predefined Same (100), Not Same (101) and All
        /// (102), and an unknown predefined name ranks last. scopeData must not be null; the
        /// comparer calls this only when MeasureTo is set.
        /// </summary>
        private static int GetMeasureToPriority(IScopeData scopeData)
        {
            if (!scopeData.IsPredefined)
            {
                return GetScopeTypePriority(scopeData);
            }

            switch (scopeData.Name)
            {
                case "Same":
                    return 100;
                case "Not Same":
                    return 101;
                case "All":
                    return 102;
                default:
                    return Int32.MaxValue; // wrong MeasureTo predefined scope!
            }
        }

        /// <summary>
        /// Null, a predefined Board scope, or a type with no case gives Int32.MaxValue, the lowest
        /// rank. The other types get even values from 2 to 30 in orderedScopeTypes order, and a
        /// user Board scope gets 0. A predefined scope adds 1, so it sits just behind the user
        /// scope of the same type; the MaxValue check keeps that increment from overflowing.
        /// </summary>
        private static int GetScopeTypePriority(IScopeData scopeData)
        {
            // Ordered by priority, lower number means higher priority
            int scopeTypePriority = Int32.MaxValue;
            if (scopeData == null)
            {
                return scopeTypePriority;
            }

            switch (scopeData.Type)
            {
                case ScopeType.Board:
                    if (!scopeData.IsPredefined)
                    {
                        scopeTypePriority = 0;
                    }
                    break;
                case ScopeType.Edge:
                    scopeTypePriority = 2;
                    break;
                case ScopeType.Net:
                    scopeTypePriority = 4;
                    break;
                case ScopeType.NetClass:
                    scopeTypePriority = 6;
                    break;
                case ScopeType.DifferentNetObjects:
                    scopeTypePriority = 8;
                    break;
                case ScopeType.DifferentNetObjectsClass:
                    scopeTypePriority = 10;
                    break;
                case ScopeType.SameNetObjects:
                    scopeTypePriority = 12;
                    break;
                case ScopeType.SameNetObjectsClass:
                    scopeTypePriority = 14;
                    break;
                case ScopeType.UnspecifiedRegion:
                    scopeTypePriority = 16;
                    break;
                case ScopeType.UnspecifiedRegionClass:
                    scopeTypePriority = 18;
                    break;
                case ScopeType.Via:
                    scopeTypePriority = 20;
                    break;
                case ScopeType.Via2ViaClass:
                    scopeTypePriority = 22;
                    break;
                case ScopeType.Polygon:
                    scopeTypePriority = 24;
                    break;
                case ScopeType.PolygonClass:
                    scopeTypePriority = 26;
                    break;
                case ScopeType.Component:
                    scopeTypePriority = 28;
                    break;
                case ScopeType.ComponentClass:
                    scopeTypePriority = 30;
                    break;
            }

            // Expressions are lower in priority, so they are higher inside rank
            if (scopeTypePriority < Int32.MaxValue && scopeData.IsPredefined)
            {
                scopeTypePriority++;
            }

            return scopeTypePriority;
        }

        /// <summary>
        /// Counts each part of the given type as 1, except predefined Edge parts: Outside or
        /// OnOutside count 2, and Mid or OnMid count 3. For example, a predefined Mid edge plus a
        /// user edge sums to 4. The result is 0 when no part has that type.
        /// </summary>
        private static int GetScopeTypeCount(ScopeType scopeType, IEnumerable<IScopeData> scopeParts)
        {
            int sum = 0;
            foreach (var scopePart in scopeParts.Where(s => s.Type == scopeType))
            {
                // Normal S-S
                var count = 1;

                // Binary edges
                if (scopeType == ScopeType.Edge && scopePart.IsPredefined)
                {
                    switch (scopePart.Name)
                    {
                        case "OnOutside":
                        case "Outside":
                            count = 2;
                            break;
                        case "OnMid":
                        case "Mid":
                            count = 3;
                            break;
                    }
                }

                sum += count;
            }

            return sum;
        }

        /// <summary>
        /// Pairs a rule with the constraint it came from. Equality and the hash use only the two
        /// Identity values, so a HashSet keeps a rule once per parent constraint; both fields must
        /// be set before Equals or GetHashCode runs, because both read them.
        /// </summary>
        private struct RuleInfo
        {
            public IRuleData RuleData;
            public IConstraintData ParentConstraint;

            public override bool Equals(object obj)
            {
                RuleInfo r2;
                if (obj is RuleInfo)
                {
                    r2 = (RuleInfo)obj;
                }
                else
                {
                    return false;
                }

                return this.ParentConstraint.Identity == r2.ParentConstraint.Identity &&
                       this.RuleData.Identity == r2.RuleData.Identity;
            }

            public override int GetHashCode()
            {
                return this.ParentConstraint.Identity.GetHashCode() ^ this.RuleData.Identity.GetHashCode();
            }

            public override string ToString()
            {
                return this.ParentConstraint.ToString() + "-" + this.RuleData.ToString();
            }
        }

        /// <summary>
        /// Splits a bucket into one list per RuleType; each list keeps HashSet enumeration order,
        /// which seeds the provisional index.
        /// </summary>
        private static Dictionary<RuleType, List<RuleInfo>> GroupByRuleTypes(HashSet<RuleInfo> rulesListAllTypes)
        {
            return rulesListAllTypes.GroupBy(l => l.RuleData.RuleType).
                ToDictionary(g => g.Key,
                g => g.ToList());
        }

        /// <summary>
        /// An extension on the bucket array that creates the bucket on first use and skips a pair
        /// that is already present, so the first RuleInfo for a given rule and constraint identity
        /// is kept.
        /// </summary>
        private static void Add(this HashSet<RuleInfo>[] priorityArr, 
            PriorityGroup priorityGroup, 
            IRuleData ruleData, 
            IConstraintData parentConstraint)
        {
            var index = (int)priorityGroup;
            if (priorityArr[index] == null)
            {
                priorityArr[index] = new HashSet<RuleInfo>();
            }

            var ruleInfo = new RuleInfo { RuleData = ruleData, ParentConstraint = parentConstraint };
            if (!priorityArr[index].Contains(ruleInfo))
            {
                priorityArr[index].Add(ruleInfo);
            }
        }
    }
}
