/*
 * Read-only view of the schematic constraint data. It exposes nets, buses, classes, differential
 * pairs, pin pairs, xNets, clearance matrices, constraint sets and the other constraint groups,
 * each as an enumerable. It also offers lookups by Guid or by name. The interface declares only
 * getters and Try lookups, so nothing reached through it changes the data.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintsData
    {
        /// <summary>
        /// These two read-only dictionaries map in opposite directions: constraint net Guid to
        /// flattened net name, and flattened net name to Guid.
        /// </summary>
        IReadOnlyDictionary<Guid, string> ConstraintNetId2FlattenedNetName { get; }
        IReadOnlyDictionary<string, Guid> FlattenedNetName2ConstraintNetId { get; }

        IEnumerable<IConstraintNet> ConstraintNets { get; }
        /// <summary>
        /// Buses are exposed here as IConstraintNet, while the name-based bus lookup below returns
        /// the more specific IConstraintBus.
        /// </summary>
        IEnumerable<IConstraintNet> ConstraintBuses { get; }

        IEnumerable<IConstraintNetClass> ConstraintNetClasses { get; }

        IEnumerable<IConstraintDifferentialPair> ConstraintDifferentialPairs { get; }
        IEnumerable<IConstraintDifferentialPairClass> ConstraintDifferentialPairClasses { get; }

        IEnumerable<IConstraintPinPair> ConstraintPinPairs { get; }
        IEnumerable<IConstraintxSignalClass> ConstraintxSignalClasses { get; }
        IEnumerable<IConstraintxNet> ConstraintxNets { get; }
        IEnumerable<IConstraintxNetClass> ConstraintxNetClasses { get; }

        /// <summary>
        /// Both matrices share one type; the second holds the same-net clearances, which is the
        /// case the editor's sameNet flag selects.
        /// </summary>
        IConstraintClearancesMatrix ConstraintClearancesMatrix { get; }
        IConstraintClearancesMatrix ConstraintSameNetClearancesMatrix { get; }

        IEnumerable<IConstraintSet> ConstraintSets { get; }
        IEnumerable<IConstraintClearanceFilter> ClearanceFilters { get; }

        IEnumerable<IConstraint> CreepageConstraints { get; }
        IEnumerable<IConstraint> ZAxisClearanceConstraints { get; }
        IEnumerable<IConstraint> OtherConstraints { get; }

        IEnumerable<IConstraintNetGroup> NetGroups { get; }

        IEnumerable<IConstraintxNetDiffPairData> XNetDiffPairs { get; }

        IEnumerable<string> ImportedDirectiveUniqueIds { get; }

        /// <summary>
        /// Each Try lookup returns true with a non-null out value on a hit. When it returns false,
        /// the out value may be null, as NotNullWhen(true) tells the nullable analysis.
        /// </summary>
        bool TryGetConstraintNetById(Guid constraintNetId, [NotNullWhen(true)] out IConstraintNet? constraintNet);
        bool TryGetConstraintNetByFlattenedNetName(string flattenedNetName, [NotNullWhen(true)] out IConstraintNet? constraintNet);
        bool TryGetConstraintBusByFlattenedNetName(string flattenedNetName, [NotNullWhen(true)] out IConstraintBus? constraintBus);

        bool TryGetConstraintNetClassByNetClassName(string netClassName, [NotNullWhen(true)] out IConstraintNetClass? constraintNetClass);

        bool TryGetConstraintDifferentialPairById(Guid differentialPairId, [NotNullWhen(true)] out IConstraintDifferentialPair? constraintDifferentialPair);
        bool TryGetConstraintDifferentialPairByDifferentialPairName(string differentialPairName, [NotNullWhen(true)] out IConstraintDifferentialPair? constraintDifferentialPair);

        bool TryGetConstraintPinPairById(Guid constraintPinPairId, [NotNullWhen(true)] out IConstraintPinPair? constraintPinPair);
        bool TryGetConstraintPinPairByPinPairName(string pinPairName, [NotNullWhen(true)] out IConstraintPinPair? constraintPinPair);

        /// <summary>
        /// xNets can be found only by Guid here; this interface has no name-based xNet lookup.
        /// </summary>
        bool TryGetConstraintxNetById(Guid constraintxNetId, [NotNullWhen(true)] out IConstraintxNet? constraintxNet);
    }
}
