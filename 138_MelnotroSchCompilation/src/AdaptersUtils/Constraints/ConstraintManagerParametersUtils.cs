/*
 * Builds string-valued parameter maps that expose Constraint Manager data for one flattened net or
 * for schematic directive parameters. That data is rule descriptions plus net class, differential
 * pair and differential pair class names. Each public entry point first locates a constraint
 * object, either by flattened net name or by matching the unique ids of directive parameters found
 * by name in a container. It then adds name keys and passes constraint lists to
 * CollectConstraints, which groups them by rule kind. Every key carries the ConstraintManager_
 * prefix, and rule keys also carry Rule_, so they stay apart from the name keys. A lookup that
 * finds nothing yields an empty dictionary rather than null.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Data.ConstraintsManager.Implementations;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using static Melnotro.Sch.Base.Utils.StringExtensions;
using static Melnotro.Sch.DataModel.EngineObjects.Iterator.SchIterator;
using static RT_PCB.Consts;
using static RT_PCB.TRuleKind;
using static RT_SchDataModel.TLookupDepth;
using static Rt_Schematic.TObjectId;

namespace Melnotro.Sch.Compilation.AdaptersUtils.Constraints
{
    internal static class ConstraintManagerParametersUtils
    {
        /// <summary>
        /// CMParam_ begins parameter names, ConstraintManager_ begins formula strings and every
        /// dictionary key, and Rule_ goes in front of a rule id string.
        /// </summary>
        private const string ConstraintManagedParameterPrefix = "CMParam_";
        private const string ConstraintManagedFormulaPrefix = "ConstraintManager_";
        private const string ConstraintManagedParameterRulePrefix = "Rule_";
        /// <summary>
        /// These three fixed names serve both as object names and as the suffix of the matching
        /// membership keys.
        /// </summary>
        private const string ConstraintManagedParameterNetClass = "NetClass";
        private const string ConstraintManagedParameterDiffPair = "DiffPair";
        private const string ConstraintManagedParameterDiffPairClass = "DiffPairClass";

        /// <summary>
        /// Returns the unique ids of first-level parameters named ClassName, compared
        /// case-insensitively; CollectConstraintParametersFromNetClass matches these against each
        /// net class's observed directive parameter ids.
        /// </summary>
        public static IReadOnlyList<string> GetNetClassParametersUniqueIds(SCHInterfaces.IBasicContainer container)
        {
            return GetParametersUniqueIds(container, "ClassName");
        }

        /// <summary>
        /// Same lookup for parameters named DifferentialPair, used by
        /// CollectConstraintParametersFromDifferentialPair.
        /// </summary>
        public static IReadOnlyList<string> GetDifferentialPairParametersUniqueIds(SCHInterfaces.IBasicContainer container)
        {
            return GetParametersUniqueIds(container, "DifferentialPair");
        }

        /// <summary>
        /// Same lookup for parameters named DifferentialPairClassName, used by
        /// CollectConstraintParametersFromDifferentialPairClass.
        /// </summary>
        public static IReadOnlyList<string> GetDifferentialPairClassParametersUniqueIds(SCHInterfaces.IBasicContainer container)
        {
            return GetParametersUniqueIds(container, "DifferentialPairClassName");
        }

        /// <summary>
        /// Arms are tried top-down, so the first matching interface wins. A constraint whose kind,
        /// cast through byte, has an entry in cRuleIdStrings gives Rule_ plus that id string. A
        /// constraint of any other kind, or an object of any unlisted type, gives an empty string.
        /// </summary>
        public static string GetConstraintManagerObjectName(object schConstraintObject)
        {
            return schConstraintObject switch
            {
                RT_SchConstraintsManager.ISchConstraint constraint when RT_PCB.Consts.cRuleIdStrings.TryGetValue((RT_PCB.TRuleKind)(byte)constraint.GetKind(), out string? rule) => ConstraintManagedParameterRulePrefix + rule,
                RT_SchConstraintsManager.ISchConstraint => string.Empty,
                RT_SchConstraintsManager.ISchConstraintDifferentialPair => ConstraintManagedParameterDiffPair,
                RT_SchConstraintsManager.ISchConstraintNetClass => ConstraintManagedParameterNetClass,
                RT_SchConstraintsManager.ISchConstraintDifferentialPairClass => ConstraintManagedParameterDiffPairClass,
                _ => string.Empty,
            };
        }

        /// <summary>
        /// For example, NetClass gives CMParam_NetClass.
        /// </summary>
        public static string GetConstraintManagedParameterName(string schConstraintObjectName)
        {
            return ConstraintManagedParameterPrefix + schConstraintObjectName;
        }

        /// <summary>
        /// With includeEqual, DiffPair gives =ConstraintManager_DiffPair; without it,
        /// ConstraintManager_DiffPair, which is the form this class uses for every dictionary key.
        /// </summary>
        public static string GetConstraintManagedParameterFormula(string schConstraintObjectName, bool includeEqual)
        {
            return (includeEqual ? "=" : string.Empty) + ConstraintManagedFormulaPrefix + schConstraintObjectName;
        }

        /// <summary>
        /// A null adapter, a net name missing from FlattenedNetName2ConstraintNetId, or an id with
        /// no constraint net all yield an empty map. Otherwise the result always holds the three
        /// membership keys, even when their values are empty.
        /// </summary>
        public static IReadOnlyDictionary<string, string> CollectConstraintParameters(IConstraintsData constraintsData, NetAdapter? netAdapter)
        {
            if (netAdapter == null)
            {
                return ImmutableDictionary<string, string>.Empty;
            }

            var constraintParameters = new Dictionary<string, string>();
            if (constraintsData.FlattenedNetName2ConstraintNetId.TryGetValue(netAdapter.NetName(), out Guid constraintNetId) &&
                constraintsData.TryGetConstraintNetById(constraintNetId, out IConstraintNet? constraintNet))
            {
                // Selects the from-scopes of either clearance matrix that belong to this net.
                bool matchesConstraintNet(IConstraintClearancesMatrixFromScope fromScope) => fromScope.ConstraintObjectId == constraintNet.ObjectId;

                // From the clearance matrix, takes every constraint of every to-scope under this
                // net's from-scopes.
                var constraintsClearancesMatrixConstraints = constraintsData.ConstraintClearancesMatrix.ConstraintClearancesMatrixFromScopes
                                                                                                        .Where(matchesConstraintNet)
                                                                                                        .SelectMany(fromScope => fromScope.ConstraintClearancesMatrixToScopes)
                                                                                                        .SelectMany(toScope => toScope.ConstraintClearancesMatrixConstraints);

                // toScopes is a lazy query and is enumerated twice below: once for the to-scopes'
                // explicit constraints and once for their defaults.
                var toScopes = constraintsData.ConstraintSameNetClearancesMatrix.ConstraintClearancesMatrixFromScopes
                                              .Where(matchesConstraintNet)
                                              .SelectMany(fromScope => fromScope.ConstraintClearancesMatrixToScopes);

                var sameNetClearanceConstraints = toScopes.SelectMany(toScope => toScope.ConstraintClearancesMatrixConstraints);
                // Same-net clearance rules include each to-scope's default constraint as well as
                // its explicit ones.
                var matrixConstraints = sameNetClearanceConstraints.Concat(toScopes.Select(toScope => toScope.DefaultConstraintClearancesMatrixConstraint));

                // The net's own constraints and both matrices are merged before grouping.
                // Descriptions of one rule kind from all three sources therefore end up in a
                // single newline-joined value.
                CollectConstraints(constraintNet.Constraints
                                                .Concat(constraintsClearancesMatrixConstraints)
                                                .Concat(matrixConstraints), constraintParameters);

                // A net in classes A and B gets ConstraintManager_NetClass mapped to "A, B"; a net
                // in no class still gets the key, mapped to an empty string.
                string constraintManagedNetParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterNetClass, false);
                string constraintManagedNetParameterValue = string.Join(", ",
                                                                        constraintsData.ConstraintNetClasses
                                                                                       .Where(cnc => cnc.ConstraintNetsIds.Contains(constraintNet.ObjectId))
                                                                                       .Select(cnc => cnc.Name));
                constraintParameters.Add(constraintManagedNetParameterKey, constraintManagedNetParameterValue);

                string constraintManagedDiffPairParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterDiffPair, false);
                // Pairs where this net is the positive or the negative side. ToArray materialises
                // them because their ids are read again for every pair class below.
                IEnumerable<IConstraintDifferentialPair> arrayDifferentialPairs = constraintsData.ConstraintDifferentialPairs
                                                                                                  .Where(cdp => cdp.PositiveConstraintNetId == constraintNet.ObjectId ||
                                                                                                                cdp.NegativeConstraintNetId == constraintNet.ObjectId).ToArray();
                string constraintManagedDiffPairParameterValue = string.Join(", ",
                                                                             arrayDifferentialPairs.Select(cnc => cnc.Name));
                constraintParameters.Add(constraintManagedDiffPairParameterKey, constraintManagedDiffPairParameterValue);

                string constraintManagedDPCParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterDiffPairClass, false);
                // A differential pair class is listed when its pair ids share at least one id with
                // the pairs found above.
                string constraintManagedDPCParameterValue = string.Join(", ",
                                                                        constraintsData.ConstraintDifferentialPairClasses
                                                                                       .Where(cdpc => cdpc.ConstraintDifferentialPairsIds.Intersect(arrayDifferentialPairs.Select(cdp => cdp.ObjectId))
                                                                                                          .Any())
                                                                                       .Select(cnc => cnc.Name));
                constraintParameters.Add(constraintManagedDPCParameterKey, constraintManagedDPCParameterValue);
            }

            return constraintParameters;
        }

        /// <summary>
        /// If no pair matches, the class lookup is skipped and the result is empty. Otherwise the
        /// result holds the pair's name, its grouped rules, and the name of the first matching
        /// differential pair class.
        /// </summary>
        public static IReadOnlyDictionary<string, string> CollectConstraintParametersFromDifferentialPair(IConstraintsData constraintsData, IReadOnlyList<string> differentialPairParametersUniqueIds, IReadOnlyList<string> differentialPairClassParametersUniqueIds)
        {
            // When several pairs observe matching parameters, FirstOrDefault takes only the first
            // one in ConstraintDifferentialPairs.
            IConstraintDifferentialPair? consDifferentialPair = constraintsData.ConstraintDifferentialPairs.FirstOrDefault(cpd => cpd.ObservedDirectiveParamsUniqueIds.Intersect(differentialPairParametersUniqueIds).Any());
            if (consDifferentialPair == null)
            {
                return ImmutableDictionary<string, string>.Empty;
            }

            var constraintParameters = new Dictionary<string, string>();

            string constraintManagedDiffPairParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterDiffPair, false);
            string constraintManagedDiffPairParameterValue = consDifferentialPair.Name;
            constraintParameters.Add(constraintManagedDiffPairParameterKey, constraintManagedDiffPairParameterValue);

            // Passing false adds only the DiffPairClass name key, so the class's rules are left
            // out of this result.
            IReadOnlyDictionary<string, string> differentialPairClassParameters = CollectConstraintParametersFromDifferentialPairClass(constraintsData, differentialPairClassParametersUniqueIds, false);
            CollectConstraints(consDifferentialPair.Constraints, constraintParameters);

            // The class map holds only the DiffPairClass key, which the pair map never contains,
            // so ToDictionary meets no duplicate key.
            return constraintParameters.Concat(differentialPairClassParameters).ToDictionary(k => k.Key, k => k.Value);
        }

        public static IReadOnlyDictionary<string, string> CollectConstraintParametersFromNetClass(IConstraintsData constraintsData, IReadOnlyList<string> netClassParametersUniqueIds)
        {
            // The first net class observing any of the given parameter ids supplies the NetClass
            // name key, followed by its grouped rules.
            IConstraintNetClass? netClass = constraintsData.ConstraintNetClasses.FirstOrDefault(cnc => cnc.ObservedDirectiveParamsUniqueIds.Intersect(netClassParametersUniqueIds).Any());
            if (netClass == null)
            {
                return ImmutableDictionary<string, string>.Empty;
            }

            var constraintParameters = new Dictionary<string, string>();

            string constraintManagedNetParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterNetClass, false);
            string constraintManagedNetParameterValue = netClass.Name;
            constraintParameters.Add(constraintManagedNetParameterKey, constraintManagedNetParameterValue);
            CollectConstraints(netClass.Constraints, constraintParameters);
            return constraintParameters;
        }

        /// <summary>
        /// The differential pair path passes collectConstraints as false because it needs only the
        /// class name; direct callers also get the class's rules.
        /// </summary>
        public static IReadOnlyDictionary<string, string> CollectConstraintParametersFromDifferentialPairClass(IConstraintsData constraintsData, IReadOnlyList<string> differentialPairClassParametersUniqueIds, bool collectConstraints = true)
        {
            IConstraintDifferentialPairClass? differentialPairClass = constraintsData.ConstraintDifferentialPairClasses.FirstOrDefault(cdpc => cdpc.ObservedDirectiveParamsUniqueIds
                                                                                                                                                  .Intersect(differentialPairClassParametersUniqueIds).Any());
            if (differentialPairClass == null)
            {
                return ImmutableDictionary<string, string>.Empty;
            }

            var constraintParameters = new Dictionary<string, string>();
            string constraintManagedDiffPairClassParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterDiffPairClass, false);
            string constraintManagedDiffPairClassParameterValue = differentialPairClass.Name;
            constraintParameters.Add(constraintManagedDiffPairClassParameterKey, constraintManagedDiffPairClassParameterValue);
            if (collectConstraints)
            {
                CollectConstraints(differentialPairClass.Constraints, constraintParameters);
            }

            return constraintParameters;
        }

        /// <summary>
        /// Adds one entry per rule kind, keyed ConstraintManager_Rule_ plus the kind's id string,
        /// with that kind's descriptions joined by newlines; kinds without an id string are
        /// skipped. Dictionary.Add throws on an existing key, so every caller here runs this before
        /// adding any other rule key.
        /// </summary>
        private static void CollectConstraints(IEnumerable<IConstraint> constraints, Dictionary<string, string> constraintParameters)
        {
            foreach (var constraintGroup in constraints.GroupBy(c => c.Kind))
            {
                // The kind is cast through byte before the lookup, like the cast in
                // GetConstraintManagerObjectName.
                if (RT_PCB.Consts.cRuleIdStrings.TryGetValue((RT_PCB.TRuleKind)(int)(byte)constraintGroup.Key, out string? rule))
                {
                    string constraintManagedDiffPairingParameterKey = GetConstraintManagedParameterFormula(ConstraintManagedParameterRulePrefix + rule, false);
                    string constraintManagedDiffPairingParameterValue = string.Join(Environment.NewLine, constraintGroup.Select(c => c.Description));
                    constraintParameters.Add(constraintManagedDiffPairingParameterKey, constraintManagedDiffPairingParameterValue);
                }
            }
        }

        /// <summary>
        /// Searches only the container's first lookup level for parameter objects and returns their
        /// unique ids in the order found; the list is empty when none match.
        /// </summary>
        private static IReadOnlyList<string> GetParametersUniqueIds(SCHInterfaces.IBasicContainer container, string parameterName)
        {
            return GetObjects<SCHInterfaces.ISchParameter>(container, eLookupFirstLevel, eParameter)
                   .Where(p => p.GetState_Name().EqualsIgnoreCase(parameterName))
                   .Select(p => p.GetState_UniqueId())
                   .ToList();
        }
    }
}
