/*
 * Holds a schematic's whole constraint model in memory: nets, buses, net classes, differential
 * pairs and their classes, pin pairs, xSignal classes, xNets, xNet classes, constraint sets, two
 * clearance matrices, creepage, z-axis and other constraints, net groups, clearance filters and
 * xNet differential-pair data. Objects live in dictionaries keyed by their Guid, and
 * case-insensitive name maps translate names into those ids; the mutators keep an object and its
 * name entry in step and mostly raise IsModified. One ReaderWriterLockSlim guards all of this
 * state: lookups, Clone and Export take the read lock, mutators take the write lock, and
 * check-then-add methods take an upgradeable read lock that they upgrade only for the insertion.
 * Import replaces everything from a Dto.ConstraintsData, Export builds one back, and Clone yields
 * an independent instance through the private copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_ProductFeatureInterfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Core.Constraints
{
    /// <summary>
    /// The public members hand out interface types such as IConstraintNet, while the fields and the
    /// private overloads keep the concrete classes, so the code in this class can change objects
    /// that callers only see through read-only interfaces.
    /// </summary>
    public class ConstraintsData : IConstraintsData
    {
        #region fields

        /// <summary>
        /// Maps a flattened net name to the ObjectId of a ConstraintNet, and also of a
        /// ConstraintBus, because AddConstraintBusIfDoesNotExist writes into this same map. The
        /// comparer ignores case, so "Clk" and "CLK" are one key.
        /// </summary>
        private readonly Dictionary<string, Guid> flattenedNetName2ConstraintNetId;
        /// <summary>
        /// Reverse of the map above, keyed by id. RemoveConstraintNet uses it to learn which name
        /// to drop, and Import rebuilds it from the forward map instead of reading it from the DTO.
        /// </summary>
        private readonly Dictionary<Guid, string> constraintNetId2FlattenedNetName;
        /// <summary>
        /// Name-to-id maps exist only for net classes, differential pairs, pin pairs and xNet
        /// classes, all built with OrdinalIgnoreCase. Differential pair classes, xSignal classes
        /// and xNets have no name map, so renaming one of those only changes the object's Name.
        /// </summary>
        private readonly Dictionary<string, Guid> netClassName2ConstraintNetClassId;
        private readonly Dictionary<string, Guid> differentialPairName2ConstraintDifferentialPairId;
        private readonly Dictionary<string, Guid> pinPairName2ConstraintPinPairId;
        private readonly Dictionary<string, Guid> xNetClassName2ConstraintxNetClassId;

        /// <summary>
        /// Each object dictionary is keyed by the object's ObjectId. The copy constructor and
        /// Import build the keys from the objects' own ids, and the add methods use the same id for
        /// key and object, so the key and the stored ObjectId agree.
        /// </summary>
        private readonly Dictionary<Guid, ConstraintNet> constraintNets;
        /// <summary>
        /// Buses have their own dictionary but no name map of their own; they share
        /// flattenedNetName2ConstraintNetId with nets.
        /// </summary>
        private readonly Dictionary<Guid, ConstraintBus> constraintBuses;
        private readonly Dictionary<Guid, ConstraintNetClass> constraintNetClasses;
        private readonly Dictionary<Guid, ConstraintDifferentialPair> constraintDifferentialPairs;
        private readonly Dictionary<Guid, ConstraintDifferentialPairClass> constraintDifferentialPairClasses;
        private readonly Dictionary<Guid, ConstraintPinPair> constraintPinPairs;
        private readonly Dictionary<Guid, ConstraintxSignalClass> constraintxSignalClasses;
        private readonly Dictionary<Guid, ConstraintxNet> constraintxNets;
        private readonly Dictionary<Guid, ConstraintxNetClass> constraintxNetClasses;

        /// <summary>
        /// Not readonly because Import replaces both matrices with new ones built from the DTO. The
        /// constructor passes true for the regular matrix and false for the same-net matrix, and
        /// methods taking a sameNet flag pick between the two.
        /// </summary>
        private ConstraintClearancesMatrix constraintClearancesMatrix;
        private ConstraintClearancesMatrix constraintSameNetClearancesMatrix;
        /// <summary>
        /// Plain ConstraintSet objects and ConstraintClearancesMatrixSet objects share this
        /// dictionary and therefore one id space; Export splits them apart again by their runtime
        /// type.
        /// </summary>
        private readonly Dictionary<Guid, ConstraintSet> constraintSets;

        /// <summary>
        /// Standalone constraints keyed by their own constraint id rather than by an owning object;
        /// the z-axis dictionary below is built the same way.
        /// </summary>
        private readonly Dictionary<Guid, Constraint> creepageConstraints;
        private readonly Dictionary<Guid, Constraint> zAxisClearanceConstraints;

        /// <summary>
        /// Keyed by group name with the default, case-sensitive string comparer, unlike the name
        /// maps above.
        /// </summary>
        private readonly Dictionary<string, ConstraintNetGroup> netGroups;

        /// <summary>
        /// Keyed by filter name, also case-sensitive; the copy constructor re-keys the clones by
        /// their Name.
        /// </summary>
        private readonly Dictionary<string, ConstraintClearanceFilter> clearanceFilters;

        /// <summary>
        /// Keyed by packed scope. A value may be null, because RemovexNetDiffPairData clears the
        /// value and keeps the key.
        /// </summary>
        private readonly Dictionary<string, ConstraintxNetDiffPairData> xNetDiffPairs;

        /// <summary>
        /// Groups of constraints keyed by their integer kind; RemoveOtherConstraint drops a group
        /// once its last constraint is gone.
        /// </summary>
        private readonly Dictionary<int, ConstraintsGroup> otherConstraints;

        /// <summary>
        /// Case-sensitive set of directive unique ids; AddOrUpdateImportedDirectiveUniqueId reports
        /// through HashSet.Add whether an id was new.
        /// </summary>
        private readonly HashSet<string> importedDirectiveUniqueIds;

        #endregion

        #region public properties

        /// <summary>
        /// These expose the live dictionaries through IReadOnlyDictionary, so callers see later
        /// changes but cannot add or remove entries through them.
        /// </summary>
        public IReadOnlyDictionary<string, Guid> FlattenedNetName2ConstraintNetId => flattenedNetName2ConstraintNetId;
        public IReadOnlyDictionary<Guid, string> ConstraintNetId2FlattenedNetName => constraintNetId2FlattenedNetName;
        public IReadOnlyDictionary<string, Guid> NetClassName2ConstraintNetClassId => netClassName2ConstraintNetClassId;
        public IReadOnlyDictionary<string, Guid> PinPairName2ConstraintPinPairId => pinPairName2ConstraintPinPairId;
        public IReadOnlyDictionary<string, Guid> XNetClassName2ConstraintxNetClassId => xNetClassName2ConstraintxNetClassId;

        /// <summary>
        /// Values of a Dictionary is a view over the dictionary, not a snapshot, so each
        /// enumeration reflects the current content.
        /// </summary>
        public IEnumerable<IConstraintNet> ConstraintNets => constraintNets.Values;
        public IEnumerable<IConstraintNet> ConstraintBuses => constraintBuses.Values;
        public IEnumerable<IConstraintNetClass> ConstraintNetClasses => constraintNetClasses.Values;
        public IEnumerable<IConstraintDifferentialPair> ConstraintDifferentialPairs => constraintDifferentialPairs.Values;
        public IEnumerable<IConstraintDifferentialPairClass> ConstraintDifferentialPairClasses => constraintDifferentialPairClasses.Values;
        public IEnumerable<IConstraintPinPair> ConstraintPinPairs => constraintPinPairs.Values;
        public IEnumerable<IConstraintxSignalClass> ConstraintxSignalClasses => constraintxSignalClasses.Values;
        public IEnumerable<IConstraintxNet> ConstraintxNets => constraintxNets.Values;
        public IEnumerable<IConstraintxNetClass> ConstraintxNetClasses => constraintxNetClasses.Values;

        /// <summary>
        /// Returns whichever matrix is current at the time of the call; after Import, a reference
        /// obtained earlier still points at the matrix that was replaced.
        /// </summary>
        public IConstraintClearancesMatrix ConstraintClearancesMatrix => constraintClearancesMatrix;
        public IConstraintClearancesMatrix ConstraintSameNetClearancesMatrix => constraintSameNetClearancesMatrix;
        public IEnumerable<IConstraintSet> ConstraintSets => constraintSets.Values;

        public IEnumerable<IConstraint> CreepageConstraints => creepageConstraints.Values;
        public IEnumerable<IConstraint> ZAxisClearanceConstraints => zAxisClearanceConstraints.Values;

        /// <summary>
        /// Import replaces Settings and FileVersion with objects built from the DTO and Clone
        /// copies them; the public setters let callers replace them as well.
        /// </summary>
        public ConstraintsManagerSettings Settings { get; set; }        
        public ConstraintsManagerFileVersion FileVersion { get; set; }

        public IEnumerable<IConstraintNetGroup> NetGroups => netGroups.Values;

        public IEnumerable<IConstraintClearanceFilter> ClearanceFilters => clearanceFilters.Values;

        public IEnumerable<IConstraintxNetDiffPairData> XNetDiffPairs => xNetDiffPairs.Values;

        /// <summary>
        /// Flattens all kind groups into one sequence; SelectMany is deferred, so the groups are
        /// walked only when the caller enumerates.
        /// </summary>
        public IEnumerable<IConstraint> OtherConstraints => otherConstraints.Values.SelectMany(x=> x.Constraints);

        /// <summary>
        /// Hands out the HashSet itself typed as IEnumerable&lt;string&gt;.
        /// </summary>
        public IEnumerable<string> ImportedDirectiveUniqueIds => importedDirectiveUniqueIds;

        /// <summary>
        /// Set to true by the mutators and copied by the copy constructor; no member of this class
        /// sets it back to false.
        /// </summary>
        public bool IsModified { get; private set; }

        /// <summary>
        /// The parameterless ReaderWriterLockSlim uses LockRecursionPolicy.NoRecursion, so a thread
        /// holding this lock must not call another member that takes it again; the one allowed step
        /// is entering the write lock while holding the upgradeable read lock. This initializer
        /// gives every instance, a clone included, its own lock.
        /// </summary>
        private readonly ReaderWriterLockSlim constraintsLock = new ReaderWriterLockSlim();

        #endregion

        #region constructors

        /// <summary>
        /// Creates an empty model whose only content is the predefined "All Nets" net class with
        /// its six constraints.
        /// </summary>
        public ConstraintsData()
        {
            // Name keys use OrdinalIgnoreCase, so lookups, duplicate checks and renames treat
            // names that differ only in letter case as the same name.
            flattenedNetName2ConstraintNetId = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            constraintNetId2FlattenedNetName = new Dictionary<Guid, string>();

            netClassName2ConstraintNetClassId = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            differentialPairName2ConstraintDifferentialPairId = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            pinPairName2ConstraintPinPairId = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            xNetClassName2ConstraintxNetClassId = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            constraintNets = new Dictionary<Guid, ConstraintNet>();
            constraintBuses = new Dictionary<Guid, ConstraintBus>();
            constraintNetClasses = new Dictionary<Guid, ConstraintNetClass>();
            constraintDifferentialPairs = new Dictionary<Guid, ConstraintDifferentialPair>();
            constraintDifferentialPairClasses = new Dictionary<Guid, ConstraintDifferentialPairClass>();
            constraintPinPairs = new Dictionary<Guid, ConstraintPinPair>();
            constraintxSignalClasses = new Dictionary<Guid, ConstraintxSignalClass>();
            constraintxNets = new Dictionary<Guid, ConstraintxNet>();
            constraintxNetClasses = new Dictionary<Guid, ConstraintxNetClass>();

            // The boolean distinguishes the regular matrix (true) from the same-net matrix
            // (false); Import passes the same two values to CreateFromDto.
            constraintClearancesMatrix = new ConstraintClearancesMatrix(true);
            constraintSameNetClearancesMatrix = new ConstraintClearancesMatrix(false);
            constraintSets = new Dictionary<Guid, ConstraintSet>();

            creepageConstraints = new Dictionary<Guid, Constraint>();
            zAxisClearanceConstraints = new Dictionary<Guid, Constraint>();
            otherConstraints = new Dictionary<int, ConstraintsGroup>();

            importedDirectiveUniqueIds = new HashSet<string>();

            netGroups = new Dictionary<string, ConstraintNetGroup>();
            clearanceFilters = new Dictionary<string, ConstraintClearanceFilter>();
            xNetDiffPairs = new Dictionary<string, ConstraintxNetDiffPairData>();

            // Fresh defaults so Settings and FileVersion are not null on a new instance;
            // SetUnitSystem and GetUnitSystem dereference Settings directly.
            Settings = new ConstraintsManagerSettings();
            FileVersion = new ConstraintsManagerFileVersion();

            // Runs last because it needs constraintNetClasses and
            // netClassName2ConstraintNetClassId to exist. It does not touch IsModified, so a new
            // instance reports unmodified even though it already holds one class.
            AddPredefinedConstraintNetClassIfDoesNotExist();
        }

        /// <summary>
        /// Used only by Clone, which holds the source's read lock while this runs. It copies field
        /// by field and does not call AddPredefinedConstraintNetClassIfDoesNotExist, so the copy
        /// has exactly the source's net classes.
        /// </summary>
        private ConstraintsData(ConstraintsData constraintsData)
        {
            // The comparer is passed again because the Dictionary copy constructor without a
            // comparer argument uses the default, case-sensitive string comparer, which would
            // change how the copy matches names.
            flattenedNetName2ConstraintNetId = new(constraintsData.flattenedNetName2ConstraintNetId, StringComparer.OrdinalIgnoreCase);
            // Guid keys need no comparer; the copy holds the same name for each id.
            constraintNetId2FlattenedNetName = new(constraintsData.constraintNetId2FlattenedNetName);
            netClassName2ConstraintNetClassId = new(constraintsData.netClassName2ConstraintNetClassId, StringComparer.OrdinalIgnoreCase);
            differentialPairName2ConstraintDifferentialPairId = new(constraintsData.differentialPairName2ConstraintDifferentialPairId, StringComparer.OrdinalIgnoreCase);
            pinPairName2ConstraintPinPairId = new(constraintsData.pinPairName2ConstraintPinPairId, StringComparer.OrdinalIgnoreCase);
            xNetClassName2ConstraintxNetClassId = new(constraintsData.xNetClassName2ConstraintxNetClassId, StringComparer.OrdinalIgnoreCase);

            // Each object is copied through its Clone method and re-keyed by the clone's ObjectId;
            // ToDictionary throws ArgumentException if two clones report the same id.
            constraintNets = constraintsData.constraintNets.Values.Select(x => x.Clone<ConstraintNet>()).ToDictionary(x => x.ObjectId);
            constraintBuses = constraintsData.constraintBuses.Values.Select(x => x.Clone<ConstraintBus>()).ToDictionary(x => x.ObjectId);
            constraintNetClasses = constraintsData.constraintNetClasses.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);
            constraintDifferentialPairs = constraintsData.constraintDifferentialPairs.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);
            constraintDifferentialPairClasses = constraintsData.constraintDifferentialPairClasses.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);
            constraintPinPairs = constraintsData.constraintPinPairs.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);
            constraintxSignalClasses = constraintsData.constraintxSignalClasses.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);
            constraintxNets = constraintsData.constraintxNets.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);
            constraintxNetClasses = constraintsData.constraintxNetClasses.Values.Select(x => x.Clone()).ToDictionary(x => x.ObjectId);

            // The matrices are copied through their own Clone, so the copy's sameNet routing works
            // on separate matrix objects.
            constraintClearancesMatrix = constraintsData.constraintClearancesMatrix.Clone();
            constraintSameNetClearancesMatrix = constraintsData.constraintSameNetClearancesMatrix.Clone();
            constraintSets = constraintsData.constraintSets.Values.Select(x => x.Clone<ConstraintSet>()).ToDictionary(x => x.ObjectId);
            // Filters are re-keyed by Name, while other constraints, net groups and xNet diff-pair
            // entries below keep their original dictionary keys.
            clearanceFilters = constraintsData.clearanceFilters.Values.Select(x => x.Clone()).ToDictionary(x => x.Name);

            creepageConstraints = constraintsData.creepageConstraints.Values.Select(x => x.Clone<Constraint>()).ToDictionary(x => x.ObjectId);
            zAxisClearanceConstraints = constraintsData.zAxisClearanceConstraints.Values.Select(x => x.Clone<Constraint>()).ToDictionary(x => x.ObjectId);
            // Other constraints are copied group by group, keyed by kind.
            otherConstraints = constraintsData.otherConstraints.ToDictionary(i => i.Key, i => i.Value.Clone());
            netGroups = constraintsData.netGroups.ToDictionary(i => i.Key, i => i.Value.Clone());
            // The null-conditional call keeps entries that RemovexNetDiffPairData set to null, so
            // the copy has the same keys as the source.
            xNetDiffPairs = constraintsData.xNetDiffPairs.ToDictionary(i => i.Key, i => i.Value?.Clone());
            // A new set with the default comparer, matching the source set.
            importedDirectiveUniqueIds = new HashSet<string>(constraintsData.importedDirectiveUniqueIds);

            Settings = constraintsData.Settings.Clone();
            FileVersion = constraintsData.FileVersion.Clone();

            // A clone of a modified model reports modified as well.
            IsModified = constraintsData.IsModified;
        }

        #endregion

        #region clone

        /// <summary>
        /// Takes only the read lock, so other readers continue while the copy is built and writers
        /// wait until it is finished; the result owns its own lock and dictionaries.
        /// </summary>
        public ConstraintsData Clone()
        {
            constraintsLock.EnterReadLock();
            try
            {
                return new ConstraintsData(this);
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        #endregion

        #region accessors

        /// <summary>
        /// Public lookup by id. The out variable's concrete type makes overload resolution pick the
        /// private overload below, so this wrapper is not recursive; it only narrows the result to
        /// the interface.
        /// </summary>
        public bool TryGetConstraintNetById(Guid constraintNetId, out IConstraintNet constraintNet)
        {
            if (TryGetConstraintNetById(constraintNetId, out ConstraintNet result))
            {
                constraintNet = result;
                return true;
            }
            constraintNet = null;
            return false;
        }

        /// <summary>
        /// Reads under the read lock; TryGetValue leaves the out value null when the id is absent.
        /// </summary>
        private bool TryGetConstraintNetById(Guid constraintNetId, out ConstraintNet constraintNet)
        {
            constraintsLock.EnterReadLock();
            try
            {
                return constraintNets.TryGetValue(constraintNetId, out constraintNet);
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }
        
        /// <summary>
        /// Resolves a flattened net name to a net in two steps: the case-insensitive name map gives
        /// the id, then constraintNets gives the object.
        /// </summary>
        public bool TryGetConstraintNetByFlattenedNetName(string flattenedNetName, out IConstraintNet constraintNet)
        {
            if (TryGetConstraintNetByFlattenedNetName(flattenedNetName, out ConstraintNet result))
            {
                constraintNet = result;
                return true;
            }
            constraintNet = null;
            return false;
        }

        private bool TryGetConstraintNetByFlattenedNetName(string flattenedNetName, out ConstraintNet constraintNet)
        {
            constraintsLock.EnterReadLock();
            try
            {
                // The trailing (constraintNet = null) != null assigns the out parameter and
                // evaluates to false, so a failed name lookup still returns false with the out
                // value set. Because buses share the name map, a name registered by
                // AddConstraintBusIfDoesNotExist yields an id that is not in constraintNets, and
                // the result is false.
                return flattenedNetName2ConstraintNetId.TryGetValue(flattenedNetName, out Guid constraintNetId) &&
                       constraintNets.TryGetValue(constraintNetId, out constraintNet) ||
                       (constraintNet = null) != null;
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Same two-step lookup as for nets, but against constraintBuses; a name that belongs to a
        /// net returns false here.
        /// </summary>
        public bool TryGetConstraintBusByFlattenedNetName(string flattenedNetName, out IConstraintBus constraintBus)
        {
            if (TryGetConstraintBusByFlattenedNetName(flattenedNetName, out ConstraintBus result))
            {
                constraintBus = result;
                return true;
            }
            constraintBus = null;
            return false;
        }

        private bool TryGetConstraintBusByFlattenedNetName(string flattenedNetName, out ConstraintBus constraintBus)
        {
            constraintsLock.EnterReadLock();
            try
            {
                // The same null-assigning fallback as in the net lookup covers both a missing name
                // and an id that is not a bus.
                return flattenedNetName2ConstraintNetId.TryGetValue(flattenedNetName, out Guid constraintNetId) &&
                       constraintBuses.TryGetValue(constraintNetId, out constraintBus) ||
                       (constraintBus = null) != null;
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Case-insensitive, so "all nets" finds the predefined "All Nets" class.
        /// </summary>
        public bool TryGetConstraintNetClassByNetClassName(string netClassName, out IConstraintNetClass constraintNetClass)
        {
            if (TryGetConstraintNetClassByNetClassName(netClassName, out ConstraintNetClass result))
            {
                constraintNetClass = result;
                return true;
            }
            constraintNetClass = null;
            return false;
        }

        private bool TryGetConstraintNetClassByNetClassName(string netClassName, out ConstraintNetClass constraintNetClass)
        {
            constraintsLock.EnterReadLock();
            try
            {
                // The name map gives the class id, and constraintNetClasses gives the class
                // itself.
                return netClassName2ConstraintNetClassId.TryGetValue(netClassName, out Guid constraintNetClassId) &&
                       constraintNetClasses.TryGetValue(constraintNetClassId, out constraintNetClass) ||
                       (constraintNetClass = null) != null;
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// The out variable's concrete type selects the public concrete overload below, so this
        /// call does not recurse.
        /// </summary>
        public bool TryGetConstraintDifferentialPairById(Guid differentialPairId, out IConstraintDifferentialPair constraintDifferentialPair)
        {
            if (TryGetConstraintDifferentialPairById(differentialPairId, out ConstraintDifferentialPair result))
            {
                constraintDifferentialPair = result;
                return true;
            }
            constraintDifferentialPair = null;
            return false;
        }

        /// <summary>
        /// Unlike the other concrete-typed lookups this overload is public, so it hands out the
        /// mutable ConstraintDifferentialPair; it still reads under the read lock.
        /// </summary>
        public bool TryGetConstraintDifferentialPairById(Guid differentialPairId, out ConstraintDifferentialPair constraintDifferentialPair)
        {
            constraintsLock.EnterReadLock();
            try
            {
                // The right side of || runs only when the key is absent, where TryGetValue has
                // already set the out value to null; the assignment makes the false result
                // explicit.
                return constraintDifferentialPairs.TryGetValue(differentialPairId, out constraintDifferentialPair) ||
                       (constraintDifferentialPair = null) != null;
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Looks a pair up by name through differentialPairName2ConstraintDifferentialPairId,
        /// ignoring case.
        /// </summary>
        public bool TryGetConstraintDifferentialPairByDifferentialPairName(string differentialPairName, out IConstraintDifferentialPair constraintDifferentialPair)
        {
            if (TryGetConstraintDifferentialPairByDifferentialPairName(differentialPairName, out ConstraintDifferentialPair result))
            {
                constraintDifferentialPair = result;
                return true;
            }
            constraintDifferentialPair = null;
            return false;
        }

        private bool TryGetConstraintDifferentialPairByDifferentialPairName(string differentialPairName, out ConstraintDifferentialPair constraintDifferentialPair)
        {
            constraintsLock.EnterReadLock();
            try
            {
                // Name first, then id; either step failing ends in the same false result with a
                // null out value.
                return differentialPairName2ConstraintDifferentialPairId.TryGetValue(differentialPairName, out Guid constraintDifferentialPairId) &&
                       constraintDifferentialPairs.TryGetValue(constraintDifferentialPairId, out constraintDifferentialPair) ||
                       (constraintDifferentialPair = null) != null;
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Pin pairs are found by id directly in constraintPinPairs.
        /// </summary>
        public bool TryGetConstraintPinPairById(Guid constraintPinPairId, out IConstraintPinPair constraintPinPair)
        {
            if (TryGetConstraintPinPairById(constraintPinPairId, out ConstraintPinPair result))
            {
                constraintPinPair = result;
                return true;
            }
            constraintPinPair = null;
            return false;
        }

        private bool TryGetConstraintPinPairById(Guid constraintPinPairId, out ConstraintPinPair constraintPinPair)
        {
            constraintsLock.EnterReadLock();
            try
            {
                return constraintPinPairs.TryGetValue(constraintPinPairId, out constraintPinPair);
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Pin pair names are matched case-insensitively through pinPairName2ConstraintPinPairId.
        /// </summary>
        public bool TryGetConstraintPinPairByPinPairName(string pinPairName, out IConstraintPinPair constraintPinPair)
        {
            if (TryGetConstraintPinPairByPinPairName(pinPairName, out ConstraintPinPair result))
            {
                constraintPinPair = result;
                return true;
            }
            constraintPinPair = null;
            return false;
        }

        private bool TryGetConstraintPinPairByPinPairName(string pinPairName, out ConstraintPinPair constraintPinPair)
        {
            constraintsLock.EnterReadLock();
            try
            {
                return pinPairName2ConstraintPinPairId.TryGetValue(pinPairName, out Guid constraintPinPairId) &&
                       constraintPinPairs.TryGetValue(constraintPinPairId, out constraintPinPair) ||
                       (constraintPinPair = null) != null;
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// xNets can only be looked up by id, because this class keeps no name map for them.
        /// </summary>
        public bool TryGetConstraintxNetById(Guid constraintxNetId, out IConstraintxNet constraintxNet)
        {
            if (TryGetConstraintxNetById(constraintxNetId, out ConstraintxNet result))
            {
                constraintxNet = result;
                return true;
            }
            constraintxNet = null;
            return false;
        }

        private bool TryGetConstraintxNetById(Guid constraintxNetId, out ConstraintxNet constraintxNet)
        {
            constraintsLock.EnterReadLock();
            try
            {
                return constraintxNets.TryGetValue(constraintxNetId, out constraintxNet);
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        #endregion

        #region check-in the constraint manager

        /// <summary>
        /// Routes a constraint to the container whose ObjectId equals objectId and lets that
        /// container add or update it. Containers are tried in a fixed order, nets, net classes,
        /// differential pairs, differential pair classes, pin pairs, xSignal classes, xNets, xNet
        /// classes, then constraint sets, and the first match wins; buses and the standalone
        /// creepage, z-axis and other collections are not searched. Returns null when no container
        /// has objectId.
        /// </summary>
        public IConstraint AddOrUpdateConstraint(Guid objectId, Guid constraintId, int kind, string name,
            string description, string scope1, string scope2, string comment, IReadOnlyList<string> attributes)
        {
            // The ids are checked before the lock is taken, so an ArgumentException for Guid.Empty
            // never leaves the lock held.
            CheckIfObjectsIdsNotEmpty(objectId, constraintId);

            constraintsLock.EnterWriteLock();
            try
            {
                // IsModified is raised before the container call, so it becomes true whatever the
                // container returns.
                if (constraintNets.TryGetValue(objectId, out ConstraintNet constraintNet))
                {
                    IsModified = true;
                    return constraintNet.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    IsModified = true;
                    return constraintNetClass.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2, 
                        comment, attributes);
                }

                if (constraintDifferentialPairs.TryGetValue(objectId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    IsModified = true;
                    return constraintDifferentialPair.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    IsModified = true;
                    return constraintDifferentialPairClass.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair))
                {
                    IsModified = true;
                    return constraintPinPair.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    IsModified = true;
                    return constraintxSignalClass.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintxNets.TryGetValue(objectId, out ConstraintxNet constraintxNet))
                {
                    IsModified = true;
                    return constraintxNet.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    IsModified = true;
                    return constraintxNetClass.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                if (constraintSets.TryGetValue(objectId, out ConstraintSet constraintSet))
                {
                    IsModified = true;
                    return constraintSet.AddOrUpdateConstraint(constraintId, kind, name, description, scope1, scope2,
                        comment, attributes);
                }

                // No container matched; nothing changed and IsModified keeps its value.
                return null;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same search order as AddOrUpdateConstraint; returns the container's own removal result,
        /// or false when no container has objectId.
        /// </summary>
        public bool RemoveConstraint(Guid objectId, Guid constraintId)
        {
            CheckIfObjectsIdsNotEmpty(objectId, constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNets.TryGetValue(objectId, out ConstraintNet constraintNet))
                {
                    IsModified = true;
                    return constraintNet.RemoveConstraint(constraintId);
                }

                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    IsModified = true;
                    return constraintNetClass.RemoveConstraint(constraintId);
                }

                if (constraintDifferentialPairs.TryGetValue(objectId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    IsModified = true;
                    return constraintDifferentialPair.RemoveConstraint(constraintId);
                }

                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    IsModified = true;
                    return constraintDifferentialPairClass.RemoveConstraint(constraintId);
                }

                if (constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair))
                {
                    IsModified = true;
                    return constraintPinPair.RemoveConstraint(constraintId);
                }

                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    IsModified = true;
                    return constraintxSignalClass.RemoveConstraint(constraintId);
                }

                if (constraintxNets.TryGetValue(objectId, out ConstraintxNet constraintxNet))
                {
                    IsModified = true;
                    return constraintxNet.RemoveConstraint(constraintId);
                }

                if (constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    IsModified = true;
                    return constraintxNetClass.RemoveConstraint(constraintId);
                }

                if (constraintSets.TryGetValue(objectId, out ConstraintSet constraintSet))
                {
                    IsModified = true;
                    return constraintSet.RemoveConstraint(constraintId);
                }

                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Overwrites all editable fields of one existing constraint inside one write-locked step,
        /// so a reader never sees a half-updated constraint. Returns false without changes when
        /// GetConstraint finds nothing.
        /// </summary>
        public bool SetConstraintData(Guid parentObjectId, Guid objectId, int kind, string name,
            string description, string scope1, string scope2, string comment, List<string> attributes)
        {
            CheckIfObjectsIdsNotEmpty(parentObjectId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                Constraint constraint = GetConstraint(parentObjectId, objectId);
                if (constraint == null)
                {
                    return false;
                }

                constraint.Kind = kind;
                constraint.Name = name;
                constraint.Comment = comment;
                constraint.Description = description;
                constraint.Scope1Expression = scope1;
                constraint.Scope2Expression = scope2;
                // The caller's list is passed on as is, whereas UpdateConstraintAttributes passes
                // a new copy.
                constraint.Attributes = attributes;

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The single-field setters below all go through UpdateConstraint, which does the id check,
        /// the write lock, the lookup and the IsModified update; each setter only supplies its
        /// assignment.
        /// </summary>
        public bool SetConstraintKind(Guid parentObjectId, Guid objectId, int kind)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Kind = kind;
            });
        }

        public bool SetConstraintName(Guid parentObjectId, Guid objectId, string name)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Name = name;
            });
        }

        public bool SetConstraintDescription(Guid parentObjectId, Guid objectId, string description)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Description = description;
            });
        }

        public bool SetScope1Expression(Guid parentObjectId, Guid objectId, string scope1)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Scope1Expression = scope1;
            });
        }

        public bool SetScope2Expression(Guid parentObjectId, Guid objectId, string scope2)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Scope2Expression = scope2;
            });
        }

        /// <summary>
        /// Appends to the constraint's current attribute list; no duplicate check is made here.
        /// </summary>
        public bool AddConstraintAttribute(Guid parentObjectId, Guid objectId, string attribute)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Attributes.Add(attribute);
            });
        }

        /// <summary>
        /// index is a position in Attributes. If there is no such position RemoveAt throws, and
        /// because UpdateConstraint sets IsModified only after the action returns, the flag stays
        /// unchanged while the finally still releases the lock.
        /// </summary>
        public bool RemoveConstraintAttribute(Guid parentObjectId, Guid objectId, int index)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Attributes.RemoveAt(index);
            });
        }

        /// <summary>
        /// Copies attributesList, so later changes to the caller's list do not reach the stored
        /// constraint through this reference.
        /// </summary>
        public bool UpdateConstraintAttributes(Guid parentObjectId, Guid objectId, List<string> attributesList)
        {
            return UpdateConstraint(parentObjectId, objectId, constraint =>
            {
                constraint.Attributes = new List<string>(attributesList);
            });
        }

        /// <summary>
        /// Shared body of the setters: validate ids, take the write lock, find the constraint, run
        /// the action, mark modified. The action runs under the write lock, so it must not call
        /// members of this class that take constraintsLock.
        /// </summary>
        private bool UpdateConstraint(Guid parentObjectId, Guid objectId, Action<Constraint> updateConstraint)
        {
            CheckIfObjectsIdsNotEmpty(parentObjectId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                Constraint constraint = GetConstraint(parentObjectId, objectId);
                if (constraint == null)
                {
                    return false;
                }

                // If the action throws, IsModified is not set and the exception passes out after
                // the finally releases the lock.
                updateConstraint(constraint);

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold the lock. It searches the eight owner dictionaries in the same
        /// order as AddOrUpdateConstraint but does not search constraintSets, so for a constraint
        /// held by a constraint set it returns null and the setters return false.
        /// </summary>
        private Constraint GetConstraint(Guid parentObjectId, Guid objectId)
        {
            if (constraintNets.TryGetValue(parentObjectId, out ConstraintNet constraintNet))
            {
                return constraintNet.GetConstraint(objectId);
            }

            if (constraintNetClasses.TryGetValue(parentObjectId, out ConstraintNetClass constraintNetClass))
            {
                return constraintNetClass.GetConstraint(objectId);
            }

            if (constraintDifferentialPairs.TryGetValue(parentObjectId, out ConstraintDifferentialPair constraintDifferentialPair))
            {
                return constraintDifferentialPair.GetConstraint(objectId);
            }

            if (constraintDifferentialPairClasses.TryGetValue(parentObjectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
            {
                return constraintDifferentialPairClass.GetConstraint(objectId);
            }

            if (constraintPinPairs.TryGetValue(parentObjectId, out ConstraintPinPair constraintPinPair))
            {
                return constraintPinPair.GetConstraint(objectId);
            }

            if (constraintxSignalClasses.TryGetValue(parentObjectId, out ConstraintxSignalClass constraintxSignalClass))
            {
                return constraintxSignalClass.GetConstraint(objectId);
            }

            if (constraintxNets.TryGetValue(parentObjectId, out ConstraintxNet constraintxNet))
            {
                return constraintxNet.GetConstraint(objectId);
            }

            if (constraintxNetClasses.TryGetValue(parentObjectId, out ConstraintxNetClass constraintxNetClass))
            {
                return constraintxNetClass.GetConstraint(objectId);
            }

            return null;
        }

        #endregion

        #region net

        /// <summary>
        /// Only nets and xNets hold constraint nodes. The container id is tried as a net first,
        /// then as an xNet; the pin, component and from-to arguments go to the container unchanged,
        /// and the result is false when neither dictionary has the id.
        /// </summary>
        public bool AddOrUpdateConstraintNode(Guid constraintNodesContainerId, Guid constraintNodeId, string pinUniqueId, 
            string componentUniqueId, int fromToIndex, TConstraintFromToRole fromToRole, int fromToOrderId)
        {
            CheckIfObjectsIdsNotEmpty(constraintNodesContainerId, constraintNodeId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNets.TryGetValue(constraintNodesContainerId, out ConstraintNet constraintNet))
                {
                    IsModified = true;
                    return constraintNet.AddOrUpdateConstraintNode(constraintNodeId, pinUniqueId, componentUniqueId, 
                        fromToIndex, fromToRole, fromToOrderId);
                }

                if (constraintxNets.TryGetValue(constraintNodesContainerId, out ConstraintxNet constraintxNet))
                {
                    IsModified = true;
                    return constraintxNet.AddOrUpdateConstraintNode(constraintNodeId, pinUniqueId, componentUniqueId,
                        fromToIndex, fromToRole, fromToOrderId);
                }

                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same two-step choice of net or xNet as AddOrUpdateConstraintNode; the container decides
        /// whether the node existed.
        /// </summary>
        public bool RemoveConstraintNode(Guid constraintNodesContainerId, Guid constraintNodeId)
        {
            CheckIfObjectsIdsNotEmpty(constraintNodesContainerId, constraintNodeId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNets.TryGetValue(constraintNodesContainerId, out ConstraintNet constraintNet))
                {
                    IsModified = true;
                    return constraintNet.RemoveConstraintNode(constraintNodeId);
                }

                if (constraintxNets.TryGetValue(constraintNodesContainerId, out ConstraintxNet constraintxNet))
                {
                    IsModified = true;
                    return constraintxNet.RemoveConstraintNode(constraintNodeId);
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Lets the owning net or xNet drop every node whose id isIdOfValidNode rejects. The
        /// container is found under the upgradeable read lock and the write lock is taken only for
        /// the removal, so plain readers are not blocked during the lookup. The predicate is handed
        /// to the container while the write lock is held, so it must not call members of this class
        /// that take constraintsLock.
        /// </summary>
        public bool RemoveInvalidConstraintNodes(Guid constraintNodesContainerId, Predicate<Guid> isIdOfValidNode)
        {
            // Checked by hand instead of through CheckIfObjectsIdsNotEmpty, with the same message.
            if (constraintNodesContainerId == Guid.Empty)
            {
                throw new ArgumentException("Null or empty argument.");
            }
            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                // ConstraintNet and ConstraintxNet both convert to ConstraintNodesContainer, so
                // one call below handles either kind.
                ConstraintNodesContainer constraintNodesContainer;
                if (constraintNets.TryGetValue(constraintNodesContainerId, out ConstraintNet constraintNet))
                {
                    constraintNodesContainer = constraintNet;
                }
                else if (constraintxNets.TryGetValue(constraintNodesContainerId, out ConstraintxNet constraintxNet))
                {
                    constraintNodesContainer = constraintxNet;
                }
                else
                {
                    return false;
                }

                // Upgrading from the upgradeable read lock is the one re-entry the NoRecursion
                // policy allows.
                constraintsLock.EnterWriteLock();
                try
                {
                    return constraintNodesContainer.RemoveInvalidConstraintNodes(isIdOfValidNode);
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        #endregion

        #region clearances matrix

        /// <summary>
        /// Adds or updates the constraint at the fromScopeId to toScopeId cell of the same-net
        /// matrix when sameNet is true and of the regular matrix otherwise. All three ids must be
        /// non-empty. IsModified is raised only when the matrix returns a constraint, so a null
        /// result marks nothing.
        /// </summary>
        public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(Guid fromScopeId, Guid toScopeId,
            Guid constraintId, int kind, string name, string description, string scope1, string scope2,
            string comment, IReadOnlyList<string> attributes,  string overrideClearancePairs, int layerType, uint layerId, bool sameNet)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId, toScopeId, constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                IConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint = 
                    sameNet 
                        ? constraintSameNetClearancesMatrix.AddOrUpdateConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, kind, 
                    name, description, scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId)
                        : constraintClearancesMatrix.AddOrUpdateConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, kind,
                            name, description, scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId);

                if (constraintClearancesMatrixConstraint != null)
                {
                    IsModified = true;
                }
                return constraintClearancesMatrixConstraint;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same routing as the method above, but only the two scope ids are checked, so a
        /// Guid.Empty constraintId reaches the matrix unchanged.
        /// </summary>
        public IConstraintClearancesMatrixConstraint AddOrUpdateDefaultConstraintClearancesMatrixConstraint(
            Guid fromScopeId, Guid toScopeId, Guid constraintId, int kind, string name, string description, 
            string scope1, string scope2, string comment, IReadOnlyList<string> attributes, 
            string overrideClearancePairs, int layerType, uint layerId, bool sameNet)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId, toScopeId);
            constraintsLock.EnterWriteLock();
            try
            {
                IConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint =
                    sameNet
                        ? constraintSameNetClearancesMatrix.AddOrUpdateConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, kind,
                    name, description, scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId)
                        : constraintClearancesMatrix.AddOrUpdateConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, kind,
                            name, description, scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId);

                if (constraintClearancesMatrixConstraint != null)
                {
                    IsModified = true;
                }
                return constraintClearancesMatrixConstraint;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Returns the chosen matrix's result and raises IsModified only when that result is true.
        /// </summary>
        public bool RemoveConstraintClearancesMatrixConstraint(Guid fromScopeId, Guid toScopeId, Guid constraintId, bool sameNet)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId, toScopeId, constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (sameNet 
                    ? constraintSameNetClearancesMatrix.RemoveConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId) 
                    : constraintClearancesMatrix.RemoveConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Adds or updates a constraint inside a clearances matrix set. objectId must name an entry
        /// of constraintSets whose runtime type is ConstraintClearancesMatrixSet; a plain
        /// ConstraintSet or an unknown id gives null.
        /// </summary>
        public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixSetConstraint(Guid objectId, Guid constraintId, 
            int kind, string name, string description, string scope1, string scope2, 
            string comment, IReadOnlyList<string> attributesList, int layerType, uint layerId)
        {
            CheckIfObjectsIdsNotEmpty(objectId, constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                IConstraintClearancesMatrixConstraint constraintClearancesMatrixConstraint = null;

                if (constraintSets.TryGetValue(objectId, out ConstraintSet constraintSet))
                {
                    if (constraintSet is ConstraintClearancesMatrixSet constraintClearancesMatrixSet)
                    {
                        constraintClearancesMatrixConstraint = constraintClearancesMatrixSet.AddOrUpdateConstraintClearancesMatrixConstraint(
                            constraintId, kind, name, description, scope1, scope2, comment, attributesList, layerType, layerId);
                        // The || keeps an earlier true, so a null result never clears IsModified.
                        IsModified = constraintClearancesMatrixConstraint != null || IsModified;
                    }
                }
                return constraintClearancesMatrixConstraint;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint nets

        /// <summary>
        /// Creates an empty net for objectId and registers flattenedNetName for it in both name
        /// maps. Returns null, not the existing net, when the id is already present. The existence
        /// check runs under the upgradeable read lock, which only one thread holds at a time, so
        /// two callers cannot both pass the check for the same id before one inserts.
        /// </summary>
        public IConstraintNet AddConstraintNetIfDoesNotExist(Guid objectId, string flattenedNetName)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(flattenedNetName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintNets.ContainsKey(objectId))
                {
                    return null;
                }

                // The net object is built before the upgrade, so the write lock is held only for
                // the three dictionary writes.
                ConstraintNet constraintNet = new ConstraintNet
                {
                    ObjectId = objectId
                };

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintNets.Add(objectId, constraintNet);
                    // Indexer assignment: if the name already pointed at another id, that mapping
                    // is replaced and the name now resolves to this net.
                    flattenedNetName2ConstraintNetId[flattenedNetName] = objectId;
                    constraintNetId2FlattenedNetName[objectId] = flattenedNetName;

                    IsModified = true;
                    return constraintNet;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Removes a net and the references this model keeps to it: its name in both maps and its
        /// id in every net class and xNet. Returns false and changes nothing else when no net has
        /// objectId.
        /// </summary>
        public bool RemoveConstraintNet(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintNets.Remove(objectId))
                {
                    return false;
                }

                // Remove the net name of the removed net in the flattenedNetName2ConstraintNetId dictionary.
                if (constraintNetId2FlattenedNetName.TryGetValue(objectId, out string flattenedNetName))
                {
                    // The forward entry is removed by the name stored for this id, so the name
                    // maps stay mirror images of each other.
                    flattenedNetName2ConstraintNetId.Remove(flattenedNetName);
                    constraintNetId2FlattenedNetName.Remove(objectId);
                }

                // Remove the id of the removed net in all Constraint Net Class that contains this net.
                constraintNetClasses.Values.ForEach(constraintNetClass =>
                {
                    constraintNetClass.RemoveConstraintNet(objectId);
                });

                // Remove the id of the removed net in all Constraint xNets that contains this net.
                constraintxNets.Values.ForEach(constraintxNet =>
                {
                    constraintxNet.RemoveConstraintNet(objectId);
                });

                // Reached only when a net was actually removed.
                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Renames a net in both maps after checking that oldFlattenedNetName maps to
        /// constraintNetId, that the reverse map holds exactly oldFlattenedNetName for it, and that
        /// newFlattenedNetName is not yet taken. The forward lookups ignore case but
        /// storedNetName.Equals is ordinal: with "CLK" stored, an old name of "clk" passes the
        /// first check and fails the second, giving false. A case-only rename also returns false,
        /// because ContainsKey finds the current entry.
        /// </summary>
        public bool TryUpdateFlattenedNetName2ConstraintNetId(string oldFlattenedNetName, string newFlattenedNetName, Guid constraintNetId)
        {
            if (string.IsNullOrEmpty(oldFlattenedNetName) || string.IsNullOrEmpty(newFlattenedNetName) || constraintNetId == Guid.Empty)
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!flattenedNetName2ConstraintNetId.TryGetValue(oldFlattenedNetName, out Guid storedNetId) ||
                    storedNetId != constraintNetId ||
                    !constraintNetId2FlattenedNetName.TryGetValue(constraintNetId, out string storedNetName) ||
                    !storedNetName.Equals(oldFlattenedNetName) ||
                    flattenedNetName2ConstraintNetId.ContainsKey(newFlattenedNetName))
                {
                    return false;
                }
                // The old key is removed before Add, and Add cannot collide because the
                // ContainsKey check above excluded newFlattenedNetName.
                flattenedNetName2ConstraintNetId.Remove(oldFlattenedNetName);
                flattenedNetName2ConstraintNetId.Add(newFlattenedNetName, constraintNetId);
                constraintNetId2FlattenedNetName[constraintNetId] = newFlattenedNetName;

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint net class

        /// <summary>
        /// Adds a net id to a net class's member list; the id is not checked against
        /// constraintNets. IsModified is raised whenever the class exists, even when the class's
        /// own AddConstraintNet returns false.
        /// </summary>
        public bool AddNetToNetClass(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);

            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetClass constraintNetClass = GetConstraintNetClass(parentId);
                if (constraintNetClass == null)
                {
                    return false;
                }

                IsModified = true;
                return constraintNetClass.AddConstraintNet(objectId);
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Mirrors AddNetToNetClass; the class reports whether the id was a member.
        /// </summary>
        public bool RemoveNetFromNetClass(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetClass constraintNetClass = GetConstraintNetClass(parentId);
                if (constraintNetClass == null)
                {
                    return false;
                }

                IsModified = true;
                return constraintNetClass.RemoveConstraintNet(objectId);
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint xNet

        /// <summary>
        /// Adds a net id to an xNet's member list; false only when no xNet has parentId, otherwise
        /// the xNet's own result.
        /// </summary>
        public bool AddNetToxNet(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintxNets.TryGetValue(parentId, out ConstraintxNet constraintxNet))
                {
                    IsModified = true;
                    return constraintxNet.AddConstraintNet(objectId);
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Mirrors AddNetToxNet for removal.
        /// </summary>
        public bool RemoveNetFromxNet(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintxNets.TryGetValue(parentId, out ConstraintxNet constraintxNet))
                {
                    IsModified = true;
                    return constraintxNet.RemoveConstraintNet(objectId);
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint bus

        /// <summary>
        /// Registers a bus the way AddConstraintNetIfDoesNotExist registers a net, writing into the
        /// same name maps, so for one flattened name the later registration of net or bus owns the
        /// map entry. Nothing is returned, so callers cannot tell a new bus from an existing one.
        /// </summary>
        public void AddConstraintBusIfDoesNotExist(Guid objectId, string flattenedNetName)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(flattenedNetName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintBuses.ContainsKey(objectId))
                {
                    return;
                }

                ConstraintBus constraintBus = new ConstraintBus
                {
                    ObjectId = objectId
                };

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintBuses.Add(objectId, constraintBus);
                    flattenedNetName2ConstraintNetId[flattenedNetName] = objectId;
                    constraintNetId2FlattenedNetName[objectId] = flattenedNetName;

                    IsModified = true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        #endregion

        #region constraint differential pair

        /// <summary>
        /// Creates a differential pair holding its positive and negative net ids; those ids are
        /// stored as given and are checked neither against constraintNets nor for Guid.Empty.
        /// Returns null when objectId is already present.
        /// </summary>
        public IConstraintDifferentialPair AddConstraintDifferentialPairIfDoesNotExist(Guid objectId, string name,
            Guid positiveConstraintNetId, Guid negativeConstraintNetId)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintDifferentialPairs.ContainsKey(objectId))
                {
                    return null;
                }

                ConstraintDifferentialPair constraintDifferentialPair = new ConstraintDifferentialPair
                {
                    ObjectId = objectId,
                    Name = name,
                    PositiveConstraintNetId = positiveConstraintNetId,
                    NegativeConstraintNetId = negativeConstraintNetId
                };

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintDifferentialPairs.Add(objectId, constraintDifferentialPair);
                    // Indexer assignment, so a pair already registered under the same name,
                    // ignoring case, loses the map entry to this one.
                    differentialPairName2ConstraintDifferentialPairId[name] = objectId;

                    IsModified = true;
                    return constraintDifferentialPair;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Drops the pair and its name entry in one write-locked step; the name entry is found
        /// through the pair's current Name.
        /// </summary>
        public bool RemoveDifferentialPair(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintDifferentialPairs.TryGetValue(objectId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    differentialPairName2ConstraintDifferentialPairId.Remove(constraintDifferentialPair.Name);
                    constraintDifferentialPairs.Remove(objectId);
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint differential pair class

        /// <summary>
        /// Finds the class under the upgradeable read lock and upgrades only for the change; the
        /// pair id is passed to the class as given.
        /// </summary>
        public bool AddDifferentialPairToDifferentialPairClass(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                ConstraintDifferentialPairClass constraintDifferentialPairClass = GetConstraintDifferentialPairClass(parentId);
                if (constraintDifferentialPairClass == null)
                {
                    return false;
                }

                constraintsLock.EnterWriteLock();
                try
                {
                    IsModified = true;
                    return constraintDifferentialPairClass.AddConstraintDifferentialPair(objectId);
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Same upgrade pattern as adding; the class reports whether the pair id was a member.
        /// </summary>
        public bool RemoveDifferentialPairFromDifferentialPairClass(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                ConstraintDifferentialPairClass constraintDifferentialPairClass = GetConstraintDifferentialPairClass(parentId);
                if (constraintDifferentialPairClass == null)
                {
                    return false;
                }

                constraintsLock.EnterWriteLock();
                try
                {
                    IsModified = true;
                    return constraintDifferentialPairClass.RemoveConstraintDifferentialPair(objectId);
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// The pair's Name and its entry in differentialPairName2ConstraintDifferentialPairId
        /// change together.
        /// </summary>
        public bool SetDifferentialPairName(Guid objectId, string newName)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintDifferentialPair constraintDifferentialPair = GetConstraintDifferentialPair(objectId);
                if (constraintDifferentialPair == null)
                {
                    return false;
                }

                // The old name is removed only if it still maps to this pair, so a name that
                // another pair owns is left alone. Example: pair A named "USB" renamed to "USB1"
                // removes "USB"→A and then writes "USB1"→A.
                if (differentialPairName2ConstraintDifferentialPairId.TryGetValue(constraintDifferentialPair.Name, out Guid storedPairId) &&
                    storedPairId == objectId)
                {
                    differentialPairName2ConstraintDifferentialPairId.Remove(constraintDifferentialPair.Name);
                }
                constraintDifferentialPair.Name = newName;
                // Indexer assignment replaces whatever id newName mapped to before.
                differentialPairName2ConstraintDifferentialPairId[newName] = objectId;

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Replaces both net ids together under one lock, so readers never see one new and one old
        /// id.
        /// </summary>
        public bool SetDifferentialPairNets(Guid objectId, Guid positiveConstraintNetId, Guid negativeConstraintNetId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintDifferentialPair constraintDifferentialPair = GetConstraintDifferentialPair(objectId);
                if (constraintDifferentialPair == null)
                {
                    return false;
                }

                constraintDifferentialPair.PositiveConstraintNetId = positiveConstraintNetId;
                constraintDifferentialPair.NegativeConstraintNetId = negativeConstraintNetId;

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold the lock; GetValueOrDefault gives null for an unknown id.
        /// </summary>
        private ConstraintDifferentialPair GetConstraintDifferentialPair(Guid objectId)
        {
            return constraintDifferentialPairs.GetValueOrDefault(objectId);
        }

        #endregion

        #region constraint pin pair

        /// <summary>
        /// Returns silently when the id exists. The new pin pair starts without primitive ids,
        /// unlike one made by AddConstraintPinPair.
        /// </summary>
        public void AddConstraintPinPairIfDoesNotExist(Guid objectId, string name, bool isSource)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintPinPairs.ContainsKey(objectId))
                {
                    return;
                }

                ConstraintPinPair constraintPinPair = new ConstraintPinPair
                {
                    ObjectId = objectId,
                    Name = name,
                    IsSource = isSource
                };

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintPinPairs.Add(objectId, constraintPinPair);
                    pinPairName2ConstraintPinPairId[name] = objectId;

                    IsModified = true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Creates a pin pair under a fresh Guid and fills its primitive ids before inserting it,
        /// so no reader sees it half-filled. The name goes into the map through the indexer, so an
        /// existing pin pair with the same name, ignoring case, loses its map entry to the new one.
        /// </summary>
        public IConstraintPinPair AddConstraintPinPair(string name, bool isSource, IEnumerable<string> primitivesUniqueIds)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintPinPair constraintPinPair = new ConstraintPinPair
                {
                    ObjectId = Guid.NewGuid(),
                    Name = name,
                    IsSource = isSource,
                };

                constraintPinPair.AddPrimitivesUniqueIds(primitivesUniqueIds);

                constraintPinPairs.Add(constraintPinPair.ObjectId, constraintPinPair);
                pinPairName2ConstraintPinPairId[name] = constraintPinPair.ObjectId;

                IsModified = true;
                return constraintPinPair;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes a pin pair, its name entry and its id from every xSignal class and xNet, all
        /// inside one write lock. Returns false when no pin pair has objectId.
        /// </summary>
        public bool RemoveConstraintPinPair(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair))
                {
                    constraintPinPairs.Remove(objectId);
                    pinPairName2ConstraintPinPairId.Remove(constraintPinPair.Name);

                    // Remove the id of the removed pin pair in all Constraint Xsignals that contains this pin pair.
                    constraintxSignalClasses.Values.ForEach(constraintxSignalClass =>
                    {
                        constraintxSignalClass.RemoveConstraintPinPair(objectId);
                    });

                    // Remove the id of the removed pin pair in all Constraint xNets that contains this pin pair.
                    constraintxNets.Values.ForEach(constraintxNet =>
                    {
                        constraintxNet.RemoveConstraintPinPair(objectId);
                    });

                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Renames only when currentName maps to this pin pair and newName is free, both ignoring
        /// case. As with net names, renaming "clk_pp" to "CLK_PP" returns false, because
        /// ContainsKey finds the current entry.
        /// </summary>
        public bool RenameConstraintPinPair(Guid constraintPinPairId, string newName, string currentName)
        {
            if (constraintPinPairId == Guid.Empty || string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(currentName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintPinPairs.TryGetValue(constraintPinPairId, out ConstraintPinPair constraintPinPair) ||
                    !pinPairName2ConstraintPinPairId.TryGetValue(currentName, out Guid storedPinPairId) ||
                    storedPinPairId != constraintPinPairId ||
                    pinPairName2ConstraintPinPairId.ContainsKey(newName))
                {
                    return false;
                }

                // All checks are done before this point, so the Name change and the map move below
                // either both happen or neither does.
                constraintPinPair.Name = newName;

                pinPairName2ConstraintPinPairId.Remove(currentName);
                pinPairName2ConstraintPinPairId.Add(newName, constraintPinPairId);

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Returns false both for an unknown id and when IsSource already equals newIsSource, so
        /// false does not mean the pin pair is missing; IsModified changes only on a real change,
        /// and the write lock is taken only then.
        /// </summary>
        public bool SetPinPairIsSource(Guid objectId, bool newIsSource)
        {
            if (objectId == Guid.Empty)
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (!constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair) ||
                    constraintPinPair.IsSource == newIsSource)
                {
                    return false;
                }

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintPinPair.IsSource = newIsSource;

                    IsModified = true;
                    return true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        #endregion

        #region constraint xsingalclass

        /// <summary>
        /// Adds a pin pair id to an xSignal class without checking it against constraintPinPairs;
        /// IsModified is raised whenever the class exists.
        /// </summary>
        public bool AddPinPairToxSignalClass(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintxSignalClass constraintxSignalClass = GetConstraintxSignalClass(parentId);
                if (constraintxSignalClass == null)
                {
                    return false;
                }

                IsModified = true;
                return constraintxSignalClass.AddConstraintPinPair(objectId);
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Mirrors AddPinPairToxSignalClass; the class reports whether the id was a member.
        /// </summary>
        public bool RemovePinPairFromxSignalClass(Guid parentId, Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintxSignalClass constraintxSignalClass = GetConstraintxSignalClass(parentId);
                if (constraintxSignalClass == null)
                {
                    return false;
                }

                IsModified = true;
                return constraintxSignalClass.RemoveConstraintPinPair(objectId);
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint xnet

        /// <summary>
        /// Builds an xNet from the net ids and pin-pair ids the two providers supply, then inserts
        /// it. The providers are called only when objectId is new and run while this thread holds
        /// the upgradeable read lock, so they must not call members of this class that take
        /// constraintsLock; the ids they yield are added unchecked. Returns null when the id
        /// exists.
        /// </summary>
        public IConstraintxNet AddConstraintxNetIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> netsIdsProvider, Func<IEnumerable<Guid>> pinPairsIdsProvider)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintxNets.ContainsKey(objectId))
                {
                    return null;
                }

                ConstraintxNet constraintxNet = new ConstraintxNet
                {
                    ObjectId = objectId,
                    Name = name
                };
                // Members are added before insertion, so no reader ever sees a partly filled xNet.
                netsIdsProvider().ForEach(netId =>
                {
                    constraintxNet.AddConstraintNet(netId);
                });
                pinPairsIdsProvider().ForEach(pinPairId =>
                {
                    constraintxNet.AddConstraintPinPair(pinPairId);
                });

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintxNets.Add(objectId, constraintxNet);
                    IsModified = true;

                    return constraintxNet;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// xNets have no name map, so removing one is a single dictionary removal.
        /// </summary>
        public bool RemoveConstraintxNet(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintxNets.Remove(objectId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only Name changes, since xNets are found by id alone; both names must still be
        /// non-empty.
        /// </summary>
        public bool RenameConstraintxNet(Guid constraintxNetId, string newName, string currentName)
        {
            CheckIfObjectsIdsNotEmpty(constraintxNetId);

            if (string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(currentName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintxNets.TryGetValue(constraintxNetId, out ConstraintxNet constraintxNet))
                {
                    return false;
                }

                constraintxNet.Name = newName;
                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint xnetclass

        /// <summary>
        /// Builds an xNet class from the xNet ids xNetsIdsProvider supplies, stored through the
        /// class's AddConstraintNet, and registers its name. The provider runs under the
        /// upgradeable read lock with the same restriction as in AddConstraintxNetIfDoesNotExist.
        /// Returns false when objectId is already present.
        /// </summary>
        public bool AddConstraintxNetClassIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> xNetsIdsProvider)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintxNetClasses.ContainsKey(objectId))
                {
                    return false;
                }

                ConstraintxNetClass constraintxNetClass = new ConstraintxNetClass
                {
                    ObjectId = objectId,
                    Name = name
                };

                xNetsIdsProvider().ForEach(netId =>
                {
                    constraintxNetClass.AddConstraintNet(netId);
                });

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintxNetClasses.Add(objectId, constraintxNetClass);
                    // Indexer assignment, so an existing xNet class with the same name, ignoring
                    // case, loses its map entry.
                    xNetClassName2ConstraintxNetClassId[name] = objectId;

                    IsModified = true;
                    return true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        #endregion

        #region constraint xnetclass

        /// <summary>
        /// Adds an xNet id to an xNet class; the class is found under the upgradeable read lock and
        /// the write lock is taken only for the change.
        /// </summary>
        public bool AddxNetToxNetClass(Guid parentId, Guid constraintObjectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, constraintObjectId);
            constraintsLock.EnterUpgradeableReadLock();
            try
            {                
                ConstraintxNetClass constraintxNetClass = GetConstraintxNetClass(parentId);
                if (constraintxNetClass == null)
                {
                    return false;
                }

                constraintsLock.EnterWriteLock();
                try
                {
                    IsModified = true;
                    return constraintxNetClass.AddConstraintNet(constraintObjectId);
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Mirrors AddxNetToxNetClass; the class reports whether the id was a member.
        /// </summary>
        public bool RemovexNetFromxNetClass(Guid parentId, Guid constraintObjectId)
        {
            CheckIfObjectsIdsNotEmpty(parentId, constraintObjectId);
            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                ConstraintxNetClass constraintxNetClass = GetConstraintxNetClass(parentId);
                if (constraintxNetClass == null)
                {
                    return false;
                }

                constraintsLock.EnterWriteLock();
                try
                {
                    IsModified = true;
                    return constraintxNetClass.RemoveConstraintNet(constraintObjectId);
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Creates an xNet class under a fresh Guid with isPredefined stored as given, and
        /// registers its name through the indexer.
        /// </summary>
        public IConstraintxNetClass AddConstraintxNetClass(string name, bool isPredefined)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintxNetClass constraintxNetClass = new ConstraintxNetClass
                {
                    ObjectId = Guid.NewGuid(),
                    Name = name,
                    IsPredefined = isPredefined
                };

                constraintxNetClasses.Add(constraintxNetClass.ObjectId, constraintxNetClass);
                xNetClassName2ConstraintxNetClassId[name] = constraintxNetClass.ObjectId;

                IsModified = true;
                return constraintxNetClass;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes the class and its name entry; the name entry is found through the class's
        /// current Name.
        /// </summary>
        public bool RemoveConstraintxNetClass(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (!constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    return false;
                }

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintxNetClasses.Remove(objectId);
                    xNetClassName2ConstraintxNetClassId.Remove(constraintxNetClass.Name);

                    IsModified = true;
                    return true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Changes Name and moves the class's entry in xNetClassName2ConstraintxNetClassId to the
        /// new name.
        /// </summary>
        public bool RenameConstraintxNetClass(Guid constraintxNetClassId, string newName, string currentName)
        {
            CheckIfObjectsIdsNotEmpty(constraintxNetClassId);

            if (string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(currentName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintxNetClasses.TryGetValue(constraintxNetClassId, out ConstraintxNetClass constraintxNetClass))
                {
                    return false;
                }

                // The old name is removed only if it still maps to this class. Example: class B
                // named "HS" renamed to "HS_2" removes "HS"→B and then writes "HS_2"→B, replacing
                // any id "HS_2" mapped to.
                if (xNetClassName2ConstraintxNetClassId.TryGetValue(constraintxNetClass.Name, out Guid storedClassId) &&
                    storedClassId == constraintxNetClassId)
                {
                    xNetClassName2ConstraintxNetClassId.Remove(constraintxNetClass.Name);
                }
                constraintxNetClass.Name = newName;
                xNetClassName2ConstraintxNetClassId[newName] = constraintxNetClassId;
                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold a lock; null for an unknown id.
        /// </summary>
        private ConstraintxNetClass GetConstraintxNetClass(Guid parentObjectId)
        {
            if (constraintxNetClasses.TryGetValue(parentObjectId, out ConstraintxNetClass constraintxNet))
            {
                return constraintxNet;
            }
            return null;
        }

        #endregion

        #region constraint set

        /// <summary>
        /// The existence check also covers clearances matrix sets, since both kinds share
        /// constraintSets. The true result is returned after both locks are released.
        /// </summary>
        public bool AddConstraintSetIfDoesNotExist(Guid objectId, string constraintSetName)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            if (string.IsNullOrEmpty(constraintSetName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintSets.ContainsKey(objectId))
                {
                    return false;
                }

                ConstraintSet constraintSet = new ConstraintSet
                {
                    ObjectId = objectId,
                    Name = constraintSetName
                };

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintSets.Add(objectId, constraintSet);
                    IsModified = true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }

            return true;
        }

        /// <summary>
        /// Unlike the IfDoesNotExist variant, Dictionary.Add throws ArgumentException when objectId
        /// is already in constraintSets; the exception passes out after the finally releases the
        /// lock.
        /// </summary>
        public IConstraintSet AddConstraintSet(Guid objectId, string name, TConstraintSetType constraintSetType, string originBoardId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintSet constraintSet = new ConstraintSet
                {
                    ObjectId = objectId,
                    Name = name,
                    ConstraintSetType = constraintSetType,
                    OriginBoardId = originBoardId,
                };

                constraintSets.Add(constraintSet.ObjectId, constraintSet);
                IsModified = true;
                return constraintSet;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes a plain set or a clearances matrix set alike, since both live in constraintSets.
        /// </summary>
        public bool RemoveConstraintSet(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintSets.Remove(objectId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Attaches a set id to an object, trying the eight object dictionaries in the same order
        /// as AddOrUpdateConstraint; setId is not checked against constraintSets, and the object's
        /// own AddConstraintSet decides the result.
        /// </summary>
        public bool AddObjectConstraintSet(Guid objectId, Guid constraintSetId)
        {
            CheckIfObjectsIdsNotEmpty(objectId, constraintSetId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNets.TryGetValue(objectId, out ConstraintNet constraintNet))
                {
                    return constraintNet.AddConstraintSet(constraintSetId);
                }

                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    return constraintNetClass.AddConstraintSet(constraintSetId);
                }

                if (constraintDifferentialPairs.TryGetValue(objectId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    return constraintDifferentialPair.AddConstraintSet(constraintSetId);
                }

                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    return constraintDifferentialPairClass.AddConstraintSet(constraintSetId);
                }

                if (constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair))
                {
                    return constraintPinPair.AddConstraintSet(constraintSetId);
                }

                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    return constraintxSignalClass.AddConstraintSet(constraintSetId);
                }

                if (constraintxNets.TryGetValue(objectId, out ConstraintxNet constraintxNet))
                {
                    return constraintxNet.AddConstraintSet(constraintSetId);
                }

                if (constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    return constraintxNetClass.AddConstraintSet(constraintSetId);
                }

            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
            return true;
        }

        /// <summary>
        /// Same search order as AddObjectConstraintSet; the object reports whether the set id was
        /// attached.
        /// </summary>
        public bool RemoveObjectConstraintSet(Guid objectId, Guid constraintSetId)
        {
            CheckIfObjectsIdsNotEmpty(objectId, constraintSetId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNets.TryGetValue(objectId, out ConstraintNet constraintNet))
                {
                    return constraintNet.RemoveConstraintSet(constraintSetId);
                }

                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    return constraintNetClass.RemoveConstraintSet(constraintSetId);
                }

                if (constraintDifferentialPairs.TryGetValue(objectId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    return constraintDifferentialPair.RemoveConstraintSet(constraintSetId);
                }

                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    return constraintDifferentialPairClass.RemoveConstraintSet(constraintSetId);
                }

                if (constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair))
                {
                    return constraintPinPair.RemoveConstraintSet(constraintSetId);
                }

                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    return constraintxSignalClass.RemoveConstraintSet(constraintSetId);
                }

                if (constraintxNets.TryGetValue(objectId, out ConstraintxNet constraintxNet))
                {
                    return constraintxNet.RemoveConstraintSet(constraintSetId);
                }

                if (constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    return constraintxNetClass.RemoveConstraintSet(constraintSetId);
                }

            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
            return true;
        }

        /// <summary>
        /// Same search order again; the matching object clears all of its set ids and reports the
        /// result.
        /// </summary>
        public bool ClearConstraintSets(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNets.TryGetValue(objectId, out ConstraintNet constraintNet))
                {
                    return constraintNet.ClearConstraintSets();
                }

                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    return constraintNetClass.ClearConstraintSets();
                }

                if (constraintDifferentialPairs.TryGetValue(objectId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    return constraintDifferentialPair.ClearConstraintSets();
                }

                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    return constraintDifferentialPairClass.ClearConstraintSets();
                }

                if (constraintPinPairs.TryGetValue(objectId, out ConstraintPinPair constraintPinPair))
                {
                    return constraintPinPair.ClearConstraintSets();
                }

                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    return constraintxSignalClass.ClearConstraintSets();
                }

                if (constraintxNets.TryGetValue(objectId, out ConstraintxNet constraintxNet))
                {
                    return constraintxNet.ClearConstraintSets();
                }

                if (constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    return constraintxNetClass.ClearConstraintSets();
                }

            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
            return true;
        }

        #endregion

        #region constraint clearances matrix set

        /// <summary>
        /// Stores the matrix set in constraintSets, which is where
        /// AddOrUpdateConstraintClearancesMatrixSetConstraint later finds it by its runtime type.
        /// Returns false when any set, of either kind, already has objectId.
        /// </summary>
        public bool AddConstraintClearancesMatrixSetIfDoesNotExist(Guid objectId, string constraintSetName)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            if (string.IsNullOrEmpty(constraintSetName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintSets.ContainsKey(objectId))
                {
                    return false;
                }

                ConstraintClearancesMatrixSet constraintSet = new ConstraintClearancesMatrixSet
                {
                    ObjectId = objectId,
                    Name = constraintSetName
                };

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintSets.Add(objectId, constraintSet);
                    IsModified = true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }

            return true;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for an id already in constraintSets, whether a
        /// plain or a matrix set holds it.
        /// </summary>
        public IConstraintClearancesMatrixSet AddConstraintClearancesMatrixSet(Guid objectId, string name, string originBoardId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintClearancesMatrixSet constraintSet = new ConstraintClearancesMatrixSet
                {
                    ObjectId = objectId,
                    Name = name,
                    OriginBoardId = originBoardId,
                };

                constraintSets.Add(constraintSet.ObjectId, constraintSet);
                IsModified = true;
                return constraintSet;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint clearances matrix

        /// <summary>
        /// Acts only on the regular matrix; there is no sameNet choice here. setId is not checked,
        /// so Guid.Empty is passed on as is, and IsModified rises only when the matrix reports a
        /// change.
        /// </summary>
        public bool SetConstraintClearancesMatrixConstraintSet(Guid fromScopeId, Guid toScopeId, Guid setId)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId, toScopeId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintClearancesMatrix.SetConstraintClearancesMatrixConstraintSet(fromScopeId, toScopeId, setId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }
        #endregion

        #region constraint net or xnet class

        /// <summary>
        /// Renames whichever class kind owns objectId, passing the class's current Name as
        /// currentName. The rename methods take the write lock themselves, and entering it from the
        /// upgradeable read lock held here is the re-entry ReaderWriterLockSlim allows. A null or
        /// empty name throws from the rename method; for net classes a newName already in use,
        /// ignoring case, gives false.
        /// </summary>
        public bool SetConstraintClassName(Guid objectId, string name)
        {
            CheckIfObjectsIdsNotEmpty(objectId);

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    return RenameConstraintNetClass(objectId, name, constraintNetClass.Name);
                }

                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    return RenameConstraintDifferentialPairClass(objectId, name, constraintDifferentialPairClass.Name);
                }

                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    return RenameConstraintxSignalClass(objectId, name, constraintxSignalClass.Name);
                }

                if (constraintxNetClasses.TryGetValue(objectId, out ConstraintxNetClass constraintxNetClass))
                {
                    return RenameConstraintxNetClass(objectId, name, constraintxNetClass.Name);
                }

                return false;
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        #endregion

        #region constraint net class

        /// <summary>
        /// Builds a net class with its domain and the net ids netsIdsProvider supplies, then
        /// registers it. The provider runs under the upgradeable read lock and must not call
        /// members that take constraintsLock. Returns false when objectId is already present.
        /// </summary>
        public bool AddConstraintNetClassIfDoesNotExist(Guid objectId, string name, TConstraintDomain domain, Func<IEnumerable<Guid>> netsIdsProvider)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintNetClasses.ContainsKey(objectId))
                {
                    return false;
                }

                ConstraintNetClass constraintNetClass = new ConstraintNetClass
                {
                    ObjectId = objectId,
                    Name = name,
                    Domain = domain
                };

                netsIdsProvider().ForEach(netId =>
                {
                    constraintNetClass.AddConstraintNet(netId);
                });

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintNetClasses.Add(objectId, constraintNetClass);
                    // Indexer assignment, so an existing class with the same name, ignoring case,
                    // loses its map entry to this one.
                    netClassName2ConstraintNetClassId[name] = objectId;
                    
                    IsModified = true;
                    return true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Creates a net class under a fresh Guid; name is not validated here and goes into the map
        /// through the indexer.
        /// </summary>
        public IConstraintNetClass AddConstraintNetClass(string name, TConstraintDomain domain, bool isPredefined)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetClass constraintNetClass = new ConstraintNetClass
                {
                    ObjectId = Guid.NewGuid(),
                    Name = name,
                    Domain = domain,
                    IsPredefined = isPredefined
                };

                constraintNetClasses.Add(constraintNetClass.ObjectId, constraintNetClass);
                netClassName2ConstraintNetClassId[name] = constraintNetClass.ObjectId;

                IsModified = true;
                return constraintNetClass;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes any net class, predefined ones included; only the constructor and Import add
        /// "All Nets" back when it is missing.
        /// </summary>
        public bool RemoveConstraintNetClass(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNetClasses.TryGetValue(objectId, out ConstraintNetClass constraintNetClass))
                {
                    constraintNetClasses.Remove(objectId);
                    netClassName2ConstraintNetClassId.Remove(constraintNetClass.Name);

                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Changes only the domain; membership and constraints stay as they are.
        /// </summary>
        public bool SetConstraintNetClassDomain(Guid objectId, TConstraintDomain newDomain)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetClass constraintNetClass = GetConstraintNetClass(objectId);
                if (constraintNetClass == null)
                {
                    return false;
                }

                constraintNetClass.Domain = newDomain;

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold a lock; null for an unknown id.
        /// </summary>
        private ConstraintNetClass GetConstraintNetClass(Guid parentObjectId)
        {
            if (constraintNetClasses.TryGetValue(parentObjectId, out ConstraintNetClass constraintNetClass))
            {
                return constraintNetClass;
            }
            return null;
        }

        /// <summary>
        /// Renames only when currentName maps to this class and newName is free, both ignoring
        /// case. Example: class "Power" renamed to "POWER" returns false, because
        /// ContainsKey("POWER") finds the current entry; "Power" to "Power5V" succeeds and moves
        /// the entry.
        /// </summary>
        public bool RenameConstraintNetClass(Guid constraintNetClassId, string newName, string currentName)
        {
            CheckIfObjectsIdsNotEmpty(constraintNetClassId);

            if (string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(currentName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintNetClasses.TryGetValue(constraintNetClassId, out ConstraintNetClass constraintNetClass) ||
                    !netClassName2ConstraintNetClassId.TryGetValue(currentName, out Guid storedConstraintNetClassId) ||
                    storedConstraintNetClassId != constraintNetClassId ||
                    netClassName2ConstraintNetClassId.ContainsKey(newName))
                {
                    return false;
                }

                // All checks passed above, so the Name change and the map move happen together.
                constraintNetClass.Name = newName;

                netClassName2ConstraintNetClassId.Remove(currentName);
                netClassName2ConstraintNetClassId.Add(newName, constraintNetClassId);

                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Ensures a class named "All Nets" exists, creating it with the Electrical domain,
        /// IsPredefined true and six constraints. The check ignores case, so an imported class
        /// named "ALL NETS" counts and nothing is added. The caller must hold the write lock or, as
        /// in the constructor, be the only user of the instance.
        /// </summary>
        private void AddPredefinedConstraintNetClassIfDoesNotExist()
        {
            if (!netClassName2ConstraintNetClassId.ContainsKey("All Nets"))
            {
                ConstraintNetClass constraintNetClass = new ConstraintNetClass
                {
                    ObjectId = Guid.NewGuid(),
                    Name = "All Nets",
                    Domain = TConstraintDomain.Electrical,
                    IsPredefined = true
                };
                constraintNetClasses.Add(constraintNetClass.ObjectId, constraintNetClass);
                // Add cannot meet an existing key here, because ContainsKey just returned false
                // for it.
                netClassName2ConstraintNetClassId.Add("All Nets", constraintNetClass.ObjectId);

                // Each Attributes list comes from one string split on '|', giving one KEY=VALUE
                // element per entry; the topology string below, for example, splits into
                // NETSCOPE=AnyNet, LAYERKIND=SameLayer and TOPOLOGY=Shortest.
                constraintNetClass.AddConstraint(new Constraint
                {
                    ObjectId = Guid.NewGuid(),
                    Kind = 2,
                    Name = "Schematic Width Constraint",
                    Description = "Width Constraint [Pref Width = 10mil    Min Width = 10mil    Max Width = 10mil]",
                    Scope1Expression = "All",
                    Scope2Expression = "All",
                    Attributes = new List<string>("NETSCOPE=AnyNet|LAYERKIND=SameLayer|MAXLIMIT=10mil|MINLIMIT=10mil|PREFEREDWIDTH=10mil".Split('|'))
                });

                // Every predefined constraint gets its own fresh Guid and uses "All" for both
                // scope expressions.
                constraintNetClass.AddConstraint(new Constraint
                {
                    ObjectId = Guid.NewGuid(),
                    Kind = 7,
                    Name = "Schematic Routing Topology",
                    Description = "Routing Topology [Topology - Shortest]",
                    Scope1Expression = "All",
                    Scope2Expression = "All",
                    Attributes = new List<string>("NETSCOPE=AnyNet|LAYERKIND=SameLayer|TOPOLOGY=Shortest".Split('|'))
                });

                constraintNetClass.AddConstraint(new Constraint
                {
                    ObjectId = Guid.NewGuid(),
                    Kind = 9,
                    Name = "Schematic Routing Layers",
                    Description = "Routing Layers [TopLayer - Enabled BottomLayer - Enabled ]",
                    Scope1Expression = "All",
                    Scope2Expression = "All",
                    Attributes = new List<string>("NETSCOPE=AnyNet|LAYERKIND=SameLayer|TOP LAYER_V5=TRUE|MID LAYER 1_V5=TRUE|MID LAYER 2_V5=TRUE|MID LAYER 3_V5=TRUE|MID LAYER 4_V5=TRUE|MID LAYER 5_V5=TRUE|MID LAYER 6_V5=TRUE|MID LAYER 7_V5=TRUE|MID LAYER 8_V5=TRUE|MID LAYER 9_V5=TRUE|MID LAYER 10_V5=TRUE|MID LAYER 11_V5=TRUE|MID LAYER 12_V5=TRUE|MID LAYER 13_V5=TRUE|MID LAYER 14_V5=TRUE|MID LAYER 15_V5=TRUE|MID LAYER 16_V5=TRUE|MID LAYER 17_V5=TRUE|MID LAYER 18_V5=TRUE|MID LAYER 19_V5=TRUE|MID LAYER 20_V5=TRUE|MID LAYER 21_V5=TRUE|MID LAYER 22_V5=TRUE|MID LAYER 23_V5=TRUE|MID LAYER 24_V5=TRUE|MID LAYER 25_V5=TRUE|MID LAYER 26_V5=TRUE|MID LAYER 27_V5=TRUE|MID LAYER 28_V5=TRUE|MID LAYER 29_V5=TRUE|MID LAYER 30_V5=TRUE|BOTTOM LAYER_V5=TRUE".Split('|'))
                });

                constraintNetClass.AddConstraint(new Constraint
                {
                    ObjectId = Guid.NewGuid(),
                    Kind = 11,
                    Name = "Schematic Routing Via Style",
                    Description = "Routing Via Style [Pref Size = 50mil    Pref Hole Size = 28mil]",
                    Scope1Expression = "All",
                    Scope2Expression = "All",
                    Attributes = new List<string>("NETSCOPE=AnyNet|LAYERKIND=SameLayer|HOLEWIDTH=28mil|WIDTH=50mil|VIASTYLE=Through Hole|MINHOLEWIDTH=28mil|MINWIDTH=50mil|MAXHOLEWIDTH=28mil|MAXWIDTH=50mil".Split('|'))
                });

                constraintNetClass.AddConstraint(new Constraint
                {
                    ObjectId = Guid.NewGuid(),
                    Kind = 20,
                    Name = "Schematic Polygon Connect Style",
                    Description = "Polygon Connect Style [Style - Relief Connect    Width = 10mil    Angle = 90    # Entries = 4    Air Gap = 10mil    ]",
                    Scope1Expression = "All",
                    Scope2Expression = "All",
                    Attributes = new List<string>("NETSCOPE=AnyNet|LAYERKIND=SameLayer|CONNECTSTYLE=Relief|RELIEFCONDUCTORWIDTH=10mil|RELIEFENTRIES=4|POLYGONRELIEFANGLE=90 Angle|AIRGAPWIDTH=10mil".Split('|'))
                });

                constraintNetClass.AddConstraint(new Constraint
                {
                    ObjectId = Guid.NewGuid(),
                    Kind = 51,
                    Name = "Schematic Differential Pairs Routing",
                    Description = "Differential Pairs Routing [Pref Gap = 10mil    Min Gap  = 10mil    Max Gap  = 10milPref Width = 15mil    Min Width  = 15mil    Max Width  = 15mil]",
                    Scope1Expression = "All",
                    Scope2Expression = "All",
                    Attributes = new List<string>("NETSCOPE=AnyNet|LAYERKIND=SameLayer|MAXLIMIT=10mil|MINLIMIT=10mil|MOSTFREQGAP=10mil|TOPLAYER_MINWIDTH=15mil|TOPLAYER_MAXWIDTH=15mil|TOPLAYER_PREFWIDTH=15mil|MIDLAYER1_MINWIDTH=15mil|MIDLAYER1_MAXWIDTH=15mil|MIDLAYER1_PREFWIDTH=15mil|MIDLAYER2_MINWIDTH=15mil|MIDLAYER2_MAXWIDTH=15mil|MIDLAYER2_PREFWIDTH=15mil|MIDLAYER3_MINWIDTH=15mil|MIDLAYER3_MAXWIDTH=15mil|MIDLAYER3_PREFWIDTH=15mil|MIDLAYER4_MINWIDTH=15mil|MIDLAYER4_MAXWIDTH=15mil|MIDLAYER4_PREFWIDTH=15mil|MIDLAYER5_MINWIDTH=15mil|MIDLAYER5_MAXWIDTH=15mil|MIDLAYER5_PREFWIDTH=15mil|MIDLAYER6_MINWIDTH=15mil|MIDLAYER6_MAXWIDTH=15mil|MIDLAYER6_PREFWIDTH=15mil|MIDLAYER7_MINWIDTH=15mil|MIDLAYER7_MAXWIDTH=15mil|MIDLAYER7_PREFWIDTH=15mil|MIDLAYER8_MINWIDTH=15mil|MIDLAYER8_MAXWIDTH=15mil|MIDLAYER8_PREFWIDTH=15mil|MIDLAYER9_MINWIDTH=15mil|MIDLAYER9_MAXWIDTH=15mil|MIDLAYER9_PREFWIDTH=15mil|MIDLAYER10_MINWIDTH=15mil|MIDLAYER10_MAXWIDTH=15mil|MIDLAYER10_PREFWIDTH=15mil|MIDLAYER11_MINWIDTH=15mil|MIDLAYER11_MAXWIDTH=15mil|MIDLAYER11_PREFWIDTH=15mil|MIDLAYER12_MINWIDTH=15mil|MIDLAYER12_MAXWIDTH=15mil|MIDLAYER12_PREFWIDTH=15mil|MIDLAYER13_MINWIDTH=15mil|MIDLAYER13_MAXWIDTH=15mil|MIDLAYER13_PREFWIDTH=15mil|MIDLAYER14_MINWIDTH=15mil|MIDLAYER14_MAXWIDTH=15mil|MIDLAYER14_PREFWIDTH=15mil|MIDLAYER15_MINWIDTH=15mil|MIDLAYER15_MAXWIDTH=15mil|MIDLAYER15_PREFWIDTH=15mil|MIDLAYER16_MINWIDTH=15mil|MIDLAYER16_MAXWIDTH=15mil|MIDLAYER16_PREFWIDTH=15mil|MIDLAYER17_MINWIDTH=15mil|MIDLAYER17_MAXWIDTH=15mil|MIDLAYER17_PREFWIDTH=15mil|MIDLAYER18_MINWIDTH=15mil|MIDLAYER18_MAXWIDTH=15mil|MIDLAYER18_PREFWIDTH=15mil|MIDLAYER19_MINWIDTH=15mil|MIDLAYER19_MAXWIDTH=15mil|MIDLAYER19_PREFWIDTH=15mil|MIDLAYER20_MINWIDTH=15mil|MIDLAYER20_MAXWIDTH=15mil|MIDLAYER20_PREFWIDTH=15mil|MIDLAYER21_MINWIDTH=15mil|MIDLAYER21_MAXWIDTH=15mil|MIDLAYER21_PREFWIDTH=15mil|MIDLAYER22_MINWIDTH=15mil|MIDLAYER22_MAXWIDTH=15mil|MIDLAYER22_PREFWIDTH=15mil|MIDLAYER23_MINWIDTH=15mil|MIDLAYER23_MAXWIDTH=15mil|MIDLAYER23_PREFWIDTH=15mil|MIDLAYER24_MINWIDTH=15mil|MIDLAYER24_MAXWIDTH=15mil|MIDLAYER24_PREFWIDTH=15mil|MIDLAYER25_MINWIDTH=15mil|MIDLAYER25_MAXWIDTH=15mil|MIDLAYER25_PREFWIDTH=15mil|MIDLAYER26_MINWIDTH=15mil|MIDLAYER26_MAXWIDTH=15mil|MIDLAYER26_PREFWIDTH=15mil|MIDLAYER27_MINWIDTH=15mil|MIDLAYER27_MAXWIDTH=15mil|MIDLAYER27_PREFWIDTH=15mil|MIDLAYER28_MINWIDTH=15mil|MIDLAYER28_MAXWIDTH=15mil|MIDLAYER28_PREFWIDTH=15mil|MIDLAYER29_MINWIDTH=15mil|MIDLAYER29_MAXWIDTH=15mil|MIDLAYER29_PREFWIDTH=15mil|MIDLAYER30_MINWIDTH=15mil|MIDLAYER30_MAXWIDTH=15mil|MIDLAYER30_PREFWIDTH=15mil|BOTTOMLAYER_MINWIDTH=15mil|BOTTOMLAYER_MAXWIDTH=15mil|BOTTOMLAYER_PREFWIDTH=15mil|MAXUNCOUPLEDLENGTH=500mil".Split('|'))
                });
            }
        }

        #endregion

        #region constraint differential pair class

        /// <summary>
        /// Differential pair classes have no name map, so a duplicate name is not detected and the
        /// class is found only by its fresh Guid.
        /// </summary>
        public IConstraintDifferentialPairClass AddConstraintDifferentialPairClass(string name, bool isPredefined)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintDifferentialPairClass constraintDifferentialPairClass = new ConstraintDifferentialPairClass
                {
                    ObjectId = Guid.NewGuid(),
                    Name = name,
                    IsPredefined = isPredefined
                };

                constraintDifferentialPairClasses.Add(constraintDifferentialPairClass.ObjectId, constraintDifferentialPairClass);

                IsModified = true;
                return constraintDifferentialPairClass;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Builds a differential pair class from the pair ids the provider supplies, before
        /// insertion and under the upgradeable read lock; the provider must not call members that
        /// take constraintsLock. Returns false when objectId exists.
        /// </summary>
        public bool AddConstraintDifferentialPairClassIIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> differentialPairs)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintDifferentialPairClasses.ContainsKey(objectId))
                {
                    return false;
                }

                ConstraintDifferentialPairClass constraintDifferentialPairClass = new ConstraintDifferentialPairClass
                {
                    ObjectId = objectId,
                    Name = name,
                };

                differentialPairs().ForEach(differentialPairId =>
                {
                    constraintDifferentialPairClass.AddConstraintDifferentialPair(differentialPairId);
                });

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintDifferentialPairClasses.Add(objectId, constraintDifferentialPairClass);

                    IsModified = true;
                    return true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// No name map exists for these classes, so removal is a single dictionary removal.
        /// </summary>
        public bool RemoveConstraintDifferentialPairClass(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintDifferentialPairClasses.TryGetValue(objectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    constraintDifferentialPairClasses.Remove(objectId);
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only Name changes, since these classes are found by id alone; both names must still be
        /// non-empty.
        /// </summary>
        public bool RenameConstraintDifferentialPairClass(Guid constraintDifferentialPairClassId, string newName, string currentName)
        {
            CheckIfObjectsIdsNotEmpty(constraintDifferentialPairClassId);

            if (string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(currentName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintDifferentialPairClasses.TryGetValue(constraintDifferentialPairClassId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    return false;
                }

                constraintDifferentialPairClass.Name = newName;
                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold a lock; null for an unknown id.
        /// </summary>
        private ConstraintDifferentialPairClass GetConstraintDifferentialPairClass(Guid parentObjectId)
        {
            if (constraintDifferentialPairClasses.TryGetValue(parentObjectId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
            {
                return constraintDifferentialPairClass;
            }
            return null;
        }

        #endregion

        #region constraint xsignalclass

        /// <summary>
        /// Builds an xSignal class from the pin-pair ids the provider supplies, before insertion
        /// and under the upgradeable read lock, with the same rule for the provider as elsewhere.
        /// Returns false when objectId exists.
        /// </summary>
        public bool AddConstraintxSignalClassIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> pinPairsIdsProvider)
        {
            if (objectId == Guid.Empty || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterUpgradeableReadLock();
            try
            {
                if (constraintxSignalClasses.ContainsKey(objectId))
                {
                    return false;
                }

                ConstraintxSignalClass constraintxSignalClass = new ConstraintxSignalClass
                {
                    ObjectId = objectId,
                    Name = name
                };

                pinPairsIdsProvider().ForEach(pinPairId =>
                {
                    constraintxSignalClass.AddConstraintPinPair(pinPairId);
                });

                constraintsLock.EnterWriteLock();
                try
                {
                    constraintxSignalClasses.Add(objectId, constraintxSignalClass);
                    IsModified = true;

                    return true;
                }
                finally
                {
                    constraintsLock.ExitWriteLock();
                }
            }
            finally
            {
                constraintsLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Creates an xSignal class under a fresh Guid; there is no name map to update.
        /// </summary>
        public IConstraintxSignalClass AddConstraintxSignalClass(string name)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintxSignalClass constraintxSignalClass = new ConstraintxSignalClass
                {
                    ObjectId = Guid.NewGuid(),
                    Name = name
                };

                constraintxSignalClasses.Add(constraintxSignalClass.ObjectId, constraintxSignalClass);

                IsModified = true;
                return constraintxSignalClass;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// A single dictionary removal, since xSignal classes have no name map.
        /// </summary>
        public bool RemoveConstraintxSignalClass(Guid objectId)
        {
            CheckIfObjectsIdsNotEmpty(objectId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintxSignalClasses.TryGetValue(objectId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    constraintxSignalClasses.Remove(objectId);
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only Name changes; xSignal classes are found by id alone.
        /// </summary>
        public bool RenameConstraintxSignalClass(Guid constraintxSignalClassId, string newName, string currentName)
        {
            CheckIfObjectsIdsNotEmpty(constraintxSignalClassId);

            if (string.IsNullOrEmpty(newName) || string.IsNullOrEmpty(currentName))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (!constraintxSignalClasses.TryGetValue(constraintxSignalClassId, out ConstraintxSignalClass constraintxSignalClass))
                {
                    return false;
                }

                constraintxSignalClass.Name = newName;
                IsModified = true;
                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold a lock; null for an unknown id.
        /// </summary>
        private ConstraintxSignalClass GetConstraintxSignalClass(Guid parentObjectId)
        {
            if (constraintxSignalClasses.TryGetValue(parentObjectId, out ConstraintxSignalClass constraintxSignalClass))
            {
                return constraintxSignalClass;
            }
            return null;
        }

        #endregion

        #region constraint clearances matrix scope

        /// <summary>
        /// Adds a from-scope entry for constraintObjectId to the chosen matrix; constraintObjectId
        /// is not checked for Guid.Empty, and IsModified rises only on a non-null result.
        /// </summary>
        public IConstraintClearancesMatrixFromScope AddConstraintClearancesMatrixFromScope(Guid constraintObjectId, bool sameNet)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                IConstraintClearancesMatrixFromScope constraintClearancesMatrixFromScope = sameNet ? constraintSameNetClearancesMatrix.AddConstraintClearancesMatrixFromScope(constraintObjectId) : constraintClearancesMatrix.AddConstraintClearancesMatrixFromScope(constraintObjectId);
                if (constraintClearancesMatrixFromScope != null)
                {
                    IsModified = true;
                }
                return constraintClearancesMatrixFromScope;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes a from-scope entry from the chosen matrix; IsModified rises only when the matrix
        /// reports a removal.
        /// </summary>
        public bool RemoveConstraintClearancesMatrixFromScope(Guid fromScopeId, bool sameNet)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (sameNet ? constraintSameNetClearancesMatrix.RemoveConstraintClearancesMatrixFromScope(fromScopeId) : constraintClearancesMatrix.RemoveConstraintClearancesMatrixFromScope(fromScopeId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Adds a to-scope entry under fromScopeId; only fromScopeId is checked, and IsModified
        /// rises only on a non-null result.
        /// </summary>
        public IConstraintClearancesMatrixToScope AddConstraintClearancesMatrixToScope(Guid fromScopeId, Guid constraintObjectId, bool sameNet)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId);
            constraintsLock.EnterWriteLock();
            try
            {
                IConstraintClearancesMatrixToScope constraintClearancesMatrixToScope = sameNet ? constraintSameNetClearancesMatrix.AddConstraintClearancesMatrixToScope(fromScopeId, constraintObjectId) : constraintClearancesMatrix.AddConstraintClearancesMatrixToScope(fromScopeId, constraintObjectId);
                if (constraintClearancesMatrixToScope != null)
                {
                    IsModified = true;
                }
                return constraintClearancesMatrixToScope;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes the to-scope entry under fromScopeId from the chosen matrix; both scope ids must
        /// be non-empty.
        /// </summary>
        public bool RemoveConstraintClearancesMatrixToScope(Guid fromScopeId, Guid toScopeId, bool sameNet)
        {
            CheckIfObjectsIdsNotEmpty(fromScopeId, toScopeId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (sameNet 
                    ? constraintSameNetClearancesMatrix.RemoveConstraintClearancesMatrixToScope(fromScopeId, toScopeId) 
                    : constraintClearancesMatrix.RemoveConstraintClearancesMatrixToScope(fromScopeId, toScopeId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint directive

        /// <summary>
        /// Only net classes, differential pairs and differential pair classes are searched as
        /// directive observers, in that order; any other id gives false.
        /// </summary>
        public bool AddObservedDirectiveUniqueId(Guid constraintDirectiveObserverId, string observedDirectiveUniqueId)
        {
            CheckIfObjectsIdsNotEmpty(constraintDirectiveObserverId);
            if (string.IsNullOrEmpty(observedDirectiveUniqueId))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                // IsModified is raised before the call, whatever the observer returns.
                if (constraintNetClasses.TryGetValue(constraintDirectiveObserverId, out ConstraintNetClass constraintNetClass))
                {
                    IsModified = true;
                    return constraintNetClass.AddObservedDirectiveUniqueId(observedDirectiveUniqueId);
                }

                if (constraintDifferentialPairs.TryGetValue(constraintDirectiveObserverId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    IsModified = true;
                    return constraintDifferentialPair.AddObservedDirectiveUniqueId(observedDirectiveUniqueId);
                }

                if (constraintDifferentialPairClasses.TryGetValue(constraintDirectiveObserverId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    IsModified = true;
                    return constraintDifferentialPairClass.AddObservedDirectiveUniqueId(observedDirectiveUniqueId);
                }

                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same observer kinds and order as AddObservedDirectiveUniqueId.
        /// </summary>
        public bool RemoveObservedDirectiveUniqueId(Guid constraintDirectiveObserverId, string observedDirectiveUniqueId)
        {
            CheckIfObjectsIdsNotEmpty(constraintDirectiveObserverId);
            if (string.IsNullOrEmpty(observedDirectiveUniqueId))
            {
                throw new ArgumentException("Null or empty argument.");
            }

            constraintsLock.EnterWriteLock();
            try
            {
                if (constraintNetClasses.TryGetValue(constraintDirectiveObserverId, out ConstraintNetClass constraintNetClass))
                {
                    IsModified = true;
                    return constraintNetClass.RemoveObservedDirectiveUniqueId(observedDirectiveUniqueId);
                }

                if (constraintDifferentialPairs.TryGetValue(constraintDirectiveObserverId, out ConstraintDifferentialPair constraintDifferentialPair))
                {
                    IsModified = true;
                    return constraintDifferentialPair.RemoveObservedDirectiveUniqueId(observedDirectiveUniqueId);
                }

                if (constraintDifferentialPairClasses.TryGetValue(constraintDirectiveObserverId, out ConstraintDifferentialPairClass constraintDifferentialPairClass))
                {
                    IsModified = true;
                    return constraintDifferentialPairClass.RemoveObservedDirectiveUniqueId(observedDirectiveUniqueId);
                }

                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region constraint creepage

        /// <summary>
        /// Gets or creates the creepage constraint under constraintId, then overwrites its kind,
        /// name, description, scopes and attributes. ToList copies attributes, so later changes to
        /// the caller's list do not reach the stored constraint through this reference.
        /// </summary>
        public IConstraint AddOrUpdateCreepageConstraint(Guid constraintId, int kind, string name, string description, string scope1Expression, string scope2Expression, IReadOnlyList<string> attributes)
        {
            CheckIfObjectsIdsNotEmpty(constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (!creepageConstraints.TryGetValue(constraintId, out Constraint constraint))
                {
                    creepageConstraints.Add(constraintId, constraint = new Constraint
                    {
                        ObjectId = constraintId
                    });
                }

                constraint.Kind = kind;
                constraint.Name = name;
                constraint.Description = description;
                constraint.Scope1Expression = scope1Expression;
                constraint.Scope2Expression = scope2Expression;
                constraint.Attributes = attributes.ToList();

                IsModified = true;
                return constraint;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes by constraint id; IsModified rises only on an actual removal.
        /// </summary>
        public bool RemoveCreepageConstraint(Guid constraintId)
        {
            CheckIfObjectsIdsNotEmpty(constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (creepageConstraints.Remove(constraintId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

         #region constraint z-axis clearance

        /// <summary>
        /// Stored whatever the z-axis feature flag says; only Import and Export consult that flag.
        /// Otherwise it works like AddOrUpdateCreepageConstraint and also sets Comment.
        /// </summary>
        public IConstraint AddOrUpdateZAxisClearanceConstraint(Guid constraintId, int kind, string name, string description, string scope1Expression, string scope2Expression, string comment, IReadOnlyList<string> attributes)
        {
            CheckIfObjectsIdsNotEmpty(constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (!zAxisClearanceConstraints.TryGetValue(constraintId, out Constraint constraint))
                {
                    zAxisClearanceConstraints.Add(constraintId, constraint = new Constraint
                    {
                        ObjectId = constraintId
                    });
                }

                constraint.Kind = kind;
                constraint.Name = name;
                constraint.Description = description;
                constraint.Scope1Expression = scope1Expression;
                constraint.Scope2Expression = scope2Expression;
                constraint.Comment = comment;
                constraint.Attributes = attributes.ToList();

                IsModified = true;
                return constraint;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes by constraint id; IsModified rises only on an actual removal.
        /// </summary>
        public bool RemoveZAxisClearanceConstraint(Guid constraintId)
        {
            CheckIfObjectsIdsNotEmpty(constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (zAxisClearanceConstraints.Remove(constraintId))
                {
                    IsModified = true;
                    return true;
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

         #region other constraints

        /// <summary>
        /// Finds or creates the group for kind, then finds or creates the constraint inside that
        /// group and overwrites its fields.
        /// </summary>
        public IConstraint AddOrUpdateOtherConstraint(Guid constraintId, int kind, string name, string description, string scope1Expression, string scope2Expression, string comment, IReadOnlyList<string> attributes)
        {
            CheckIfObjectsIdsNotEmpty(constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                if (!otherConstraints.TryGetValue(kind, out ConstraintsGroup constraintsGroup))
                {
                    otherConstraints.Add(kind, constraintsGroup = new ConstraintsGroup
                    {
                        Kind = kind
                    });
                }

                // The constraint is looked up only inside the group for kind. If constraintId
                // already sits in group 5 and this call passes kind 6, a second constraint with
                // that id is created in group 6 while the one in group 5 stays.
                if (!constraintsGroup.TryGetValue(constraintId, out Constraint constraint))
                {
                    constraintsGroup.Add(constraintId, constraint = new Constraint
                    {
                        ObjectId = constraintId
                    });
                }

                constraint.Kind = kind;
                constraint.Name = name;
                constraint.Comment = comment;
                constraint.Description = description;
                constraint.Scope1Expression = scope1Expression;
                constraint.Scope2Expression = scope2Expression;
                constraint.Attributes = attributes.ToList();

                IsModified = true;
                return constraint;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes the first constraint with constraintId found in any kind group and drops that
        /// group when it becomes empty.
        /// </summary>
        public bool RemoveOtherConstraint(Guid constraintId)
        {
            CheckIfObjectsIdsNotEmpty(constraintId);
            constraintsLock.EnterWriteLock();
            try
            {
                foreach (var constraintsGroup in otherConstraints)
                {
                    if (constraintsGroup.Value.Remove(constraintId))
                    {
                        if (!constraintsGroup.Value.Constraints.Any())
                        {
                            // Removing from otherConstraints inside its own foreach is followed at
                            // once by return, so the enumerator is never advanced again and does
                            // not throw for the changed dictionary.
                            otherConstraints.Remove(constraintsGroup.Key);
                        }

                        IsModified = true;
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region ConstraintNetGroup

        /// <summary>
        /// Adds a member with scopeData to a named group, or returns the existing member; null when
        /// the group does not exist.
        /// </summary>
        public IConstraintNetGroupMember AddNetGroupMember(string groupName, string scopeData)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup netGroup = GetNetGroup(groupName);
                if (netGroup is null)
                {
                    return null;
                }

                // Members match on exact, case-sensitive PackedScopeData; an existing member is
                // returned unchanged and IsModified is not raised.
                ConstraintNetGroupMember netGroupMemeber = netGroup.Members.Find(m => m.PackedScopeData.Equals(scopeData));
                if(netGroupMemeber is null)
                {
                    netGroupMemeber = new ConstraintNetGroupMember { PackedScopeData= scopeData };
                    netGroup.Members.Add(netGroupMemeber);
                    IsModified = true;
                }

                return netGroupMemeber;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The caller must hold the lock; null for an unknown name, and a null name makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        private ConstraintNetGroup GetNetGroup(string name)
        {
            netGroups.TryGetValue(name, out ConstraintNetGroup group);
            return group;
        }

        /// <summary>
        /// Name is assigned after GetOrAddNew so the group's Name equals its key; Export drops
        /// groups whose Name is empty.
        /// </summary>
        public IConstraintNetGroup AddOrUpdateNetGroup(string name)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup group = netGroups.GetOrAddNew(name);
                group.Name = name;

                IsModified = true;
                return group;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes a group by exact name; IsModified rises only on an actual removal.
        /// </summary>
        public bool RemoveNetGroup(string name)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                bool modified = netGroups.Remove(name);
                if (modified)
                {
                    IsModified = true;
                }
                return modified;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The (fromScope, toScope) tuple is converted to ScopePair through the explicit conversion
        /// ScopePair defines; nothing happens when the group does not exist.
        /// </summary>
        public void PreserveClearanceRuleInGroup(string groupName, string fromScope, string toScope)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup netGroup = GetNetGroup(groupName);
                if (netGroup is null)
                {
                    return;
                }

                netGroup.PreservedClearanceRules.Add((ScopePair)(fromScope, toScope));
                IsModified = true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Adds a layer rule to a named group, or returns the matching one; null when the group
        /// does not exist.
        /// </summary>
        public IConstraintNetGroupLayerRule AddNetGroupLayerRule(string groupName, uint layerType, uint layerId, string toScope, string attributeString)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup netGroup = GetNetGroup(groupName);
                if (netGroup is null)
                {
                    return null;
                }

                // A rule matches on layer type, layer id and ToScope ignoring case. A matching
                // rule is returned as is, so attributeString is used only when a rule is created.
                ConstraintNetGroupLayerRule netGroupLayerRule = netGroup.Rules.Find(r=>r.LayerType == layerType && r.LayerId == layerId && r.ToScope.Equals(toScope, StringComparison.OrdinalIgnoreCase));
                if(netGroupLayerRule is null)
                {
                    netGroupLayerRule = new ConstraintNetGroupLayerRule
                    {
                        LayerType = layerType,
                        LayerId = layerId,
                        ToScope = toScope,
                        Attributes = attributeString
                    };
                    netGroup.Rules.Add(netGroupLayerRule);
                    IsModified = true;
                }

                return netGroupLayerRule;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Adds a creepage rule built from the (toScope, distance) tuple through CreepageRuleInfo's
        /// explicit conversion; no effect for an unknown group.
        /// </summary>
        public void SetCreepageRuleInGroup(string groupName, string toScope, string distance)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup netGroup = GetNetGroup(groupName);
                if (netGroup is null)
                {
                    return;
                }

                netGroup.CreepageRules.Add((CreepageRuleInfo)(toScope, distance));
                IsModified = true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same as SetCreepageRuleInGroup, for z-axis clearance rules.
        /// </summary>
        public void SetZAxisClearanceRuleInGroup(string groupName, string toScope, string distance)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup netGroup = GetNetGroup(groupName);
                if (netGroup is null)
                {
                    return;
                }

                netGroup.ZAxisClearanceRules.Add((ZAxisClearanceRuleInfo)(toScope, distance));
                IsModified = true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Empties the group's five collections but keeps the group itself in netGroups under its
        /// name; false only for an unknown group.
        /// </summary>
        public bool ClearGroup(string groupName)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintNetGroup netGroup = GetNetGroup(groupName);
                if (netGroup is null)
                {
                    return false;
                }

                netGroup.PreservedClearanceRules.Clear();
                netGroup.Members.Clear();
                netGroup.Rules.Clear();
                netGroup.CreepageRules.Clear();
                netGroup.ZAxisClearanceRules.Clear();

                IsModified = true;

                return true;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region ConstraintClearanceFilters

        /// <summary>
        /// Gets or creates the filter under name, then sets its Name and Expression, so the stored
        /// Name equals the dictionary key.
        /// </summary>
        public IConstraintClearanceFilter AddOrUpdateClearanceFilter(string name, string expression)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintClearanceFilter filter = clearanceFilters.GetOrAddNew(name);
                filter.Name = name;
                filter.Expression = expression;

                IsModified = true;
                return filter;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes a filter by exact name; IsModified rises only on an actual removal.
        /// </summary>
        public bool RemoveClearanceFilter(string name)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                bool modified = clearanceFilters.Remove(name);
                if (modified)
                {
                    IsModified = true;
                }
                return modified;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region ConstraintxNetDiffPair

        /// <summary>
        /// Returns null both when the key is absent and when RemovexNetDiffPairData has cleared its
        /// value.
        /// </summary>
        private ConstraintxNetDiffPairData GetxNetDiffPairData(string packedScope)
        {
            xNetDiffPairs.TryGetValue(packedScope, out ConstraintxNetDiffPairData group);
            return group;
        }

        /// <summary>
        /// Gets or creates the entry under packedScope and overwrites all of its fields; xNets is
        /// copied into a new list, so later changes to the caller's list do not reach the entry.
        /// </summary>
        public IConstraintxNetDiffPairData AddOrUpdatexNetDiffPairData(string packedScope, string positiveNetSuffix, string negativeNetSuffix, string diffPairPrefix, List<string> xNets)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                ConstraintxNetDiffPairData xNetDiffPairData = xNetDiffPairs.GetOrAddNew(packedScope);
                xNetDiffPairData.PackedScope = packedScope;
                xNetDiffPairData.PositiveNetSuffix = positiveNetSuffix;
                xNetDiffPairData.NegativeNetSuffix = negativeNetSuffix;
                xNetDiffPairData.DiffPairPrefix = diffPairPrefix;
                xNetDiffPairData.XNets = new List<string>(xNets);

                IsModified = true;
                return xNetDiffPairData;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Clears the value to null and keeps the key, so ContainsKey stays true: calling this
        /// twice for "A" returns true both times. Export and the copy constructor skip or pass
        /// through such null values.
        /// </summary>
        public bool RemovexNetDiffPairData(string packedScope)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                bool modified = xNetDiffPairs.ContainsKey(packedScope);
                if (modified)
                {
                    xNetDiffPairs[packedScope] = null;
                    IsModified = true;
                }
                return modified;
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        #endregion

        #region directive

        /// <summary>
        /// HashSet.Add returns false for an id already present, with the default, case-sensitive
        /// comparer.
        /// </summary>
        public bool AddOrUpdateImportedDirectiveUniqueId(string uniqueId)
        {
            constraintsLock.EnterWriteLock();
            try
            {
                return importedDirectiveUniqueIds.Add(uniqueId);
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Neither method takes constraintsLock; each works on whichever Settings object is
        /// current, and Import replaces that object.
        /// </summary>
        public void SetUnitSystem(string unitSystem)
        {
            Settings.UnitSystem = unitSystem;
        }

        public string GetUnitSystem()
        {
            return Settings.UnitSystem;
        }

        #endregion

        #region helper

        /// <summary>
        /// params lets callers pass any number of ids; the first Guid.Empty throws
        /// ArgumentException, and a call with no ids does nothing.
        /// </summary>
        private static void CheckIfObjectsIdsNotEmpty(params Guid[] objectsIds)
        {
            foreach (Guid id in objectsIds)
            {
                if (id == Guid.Empty)
                {
                    throw new ArgumentException("Null or empty argument.");
                }
            }
        }

        #endregion

        #region import export

        /// <summary>
        /// Replaces the whole model with the DTO's content under one write lock, so no reader sees
        /// a mix of old and new data.
        /// </summary>
        public void Import(Dto.ConstraintsData constraintsData)
        {
            // A null DTO leaves the model unchanged.
            if (constraintsData == null)
            {
                return;
            }

            constraintsLock.EnterWriteLock();
            try
            {
                // All name maps and dictionaries are emptied first; the two matrices are not
                // cleared but replaced further down.
                flattenedNetName2ConstraintNetId.Clear();
                constraintNetId2FlattenedNetName.Clear();
                netClassName2ConstraintNetClassId.Clear();
                differentialPairName2ConstraintDifferentialPairId.Clear();
                pinPairName2ConstraintPinPairId.Clear();
                xNetClassName2ConstraintxNetClassId.Clear();

                constraintNets.Clear();
                constraintNetClasses.Clear();
                constraintDifferentialPairs.Clear();
                constraintDifferentialPairClasses.Clear();
                constraintPinPairs.Clear();
                constraintxSignalClasses.Clear();
                constraintxNets.Clear();
                constraintxNetClasses.Clear();

                constraintSets.Clear();

                creepageConstraints.Clear();
                zAxisClearanceConstraints.Clear();
                otherConstraints.Clear();

                netGroups.Clear();
                clearanceFilters.Clear();
                xNetDiffPairs.Clear();
                constraintBuses.Clear();

                importedDirectiveUniqueIds.Clear();

                // Guid.Parse throws FormatException for a malformed id and Dictionary.Add throws
                // ArgumentException for a duplicate key. Such a throw leaves the collections
                // cleared and partly refilled, while the finally still releases the write lock.
                constraintsData.FlattenedNetName2ConstraintNetId.ForEach(item =>
                {
                    flattenedNetName2ConstraintNetId.Add(item.FlattenedNetName, Guid.Parse(item.ConstraintNetId));
                });
                constraintsData.ConstraintNets.ForEach(item =>
                {
                    constraintNets.Add(Guid.Parse(item.Id), ConstraintNet.CreateFromDto(item));
                });
                constraintsData.ConstraintNetClasses.ForEach(item =>
                {
                    constraintNetClasses.Add(Guid.Parse(item.Id), ConstraintNetClass.CreateFromDto(item));
                });
                constraintsData.ConstraintDifferentialPairs.ForEach(item =>
                {
                    constraintDifferentialPairs.Add(Guid.Parse(item.Id), ConstraintDifferentialPair.CreateFromDto(item));
                });
                constraintsData.ConstraintDifferentialPairClasses.ForEach(item =>
                {
                    constraintDifferentialPairClasses.Add(Guid.Parse(item.Id), ConstraintDifferentialPairClass.CreateFromDto(item));
                });
                constraintsData.ConstraintPinPairs.ForEach(item =>
                {
                    constraintPinPairs.Add(Guid.Parse(item.Id), ConstraintPinPair.CreateFromDto(item));
                });
                constraintsData.ConstraintxSignalClasses.ForEach(item =>
                {
                    constraintxSignalClasses.Add(Guid.Parse(item.Id), ConstraintxSignalClass.CreateFromDto(item));
                });
                constraintsData.ConstraintxNets.ForEach(item =>
                {
                    constraintxNets.Add(Guid.Parse(item.Id), ConstraintxNet.CreateFromDto(item));
                });
                constraintsData.ConstraintxNetClasses.ForEach(item =>
                {
                    constraintxNetClasses.Add(Guid.Parse(item.Id), ConstraintxNetClass.CreateFromDto(item));
                });

                // The reverse map is derived from the forward map instead of read from the DTO; if
                // two names carry the same id, the name enumerated last is stored.
                flattenedNetName2ConstraintNetId.ForEach(flattenedNetName2ConstraintNetIdEntry =>
                {
                    constraintNetId2FlattenedNetName[flattenedNetName2ConstraintNetIdEntry.Value] = flattenedNetName2ConstraintNetIdEntry.Key;
                });
                // The class, pair and pin-pair name maps are rebuilt from the objects' own Names
                // through the indexer, so two objects whose names differ only in case leave one
                // entry pointing at the one enumerated last.
                constraintNetClasses.Values.ForEach(constraintNetClass =>
                {
                    netClassName2ConstraintNetClassId[constraintNetClass.Name] = constraintNetClass.ObjectId;
                });
                constraintDifferentialPairs.Values.ForEach(constraintDifferentialPair =>
                {
                    differentialPairName2ConstraintDifferentialPairId[constraintDifferentialPair.Name] = constraintDifferentialPair.ObjectId;
                });
                constraintPinPairs.Values.ForEach(constraintPinPair =>
                {
                    pinPairName2ConstraintPinPairId[constraintPinPair.Name] = constraintPinPair.ObjectId;
                });
                constraintxNetClasses.Values.ForEach(constraintxNetClass =>
                {
                    xNetClassName2ConstraintxNetClassId[constraintxNetClass.Name] = constraintxNetClass.ObjectId;
                });

                // The global:: qualification is needed because inside this class
                // ConstraintClearancesMatrix names the property, whose type is the interface,
                // rather than the class that owns CreateFromDto.
                constraintClearancesMatrix = global::Melnotro.Sch.Core.Constraints.ConstraintClearancesMatrix.CreateFromDto(constraintsData.ConstraintClearancesMatrix, true);
                constraintSameNetClearancesMatrix = global::Melnotro.Sch.Core.Constraints.ConstraintClearancesMatrix.CreateFromDto(constraintsData.ConstraintSameNetClearancesMatrix, false);

                constraintsData.ConstraintSets.ForEach(constraintSet =>
                {
                    constraintSets.Add(Guid.Parse(constraintSet.Id), ConstraintSet.CreateFromDto(constraintSet));
                });
                // Matrix sets go into the same constraintSets dictionary as plain sets, so an id
                // present in both DTO lists throws on the second Add.
                constraintsData.ConstraintClearancesMatrixSets.ForEach(constraintSet =>
                {
                    constraintSets.Add(Guid.Parse(constraintSet.Id), ConstraintClearancesMatrixSet.CreateFromDto(constraintSet));
                });

                constraintsData.ConstraintCreepageConstraints.ForEach(creepageConstraint =>
                {
                    creepageConstraints.Add(Guid.Parse(creepageConstraint.Id), Constraint.CreateFromDto(creepageConstraint));
                });
                // Z-axis constraints are read only when the feature resolved from IoCProvider
                // reports ZAxisClearanceRule; otherwise the dictionary stays empty after Import.
                if (IoCProvider.Resolve<IPCBFeatures>().ZAxisClearanceRule())
                {
                    constraintsData.ConstraintZAxisClearanceConstraints.ForEach(zAxisClearanceConstraint =>
                    {
                        zAxisClearanceConstraints.Add(Guid.Parse(zAxisClearanceConstraint.Id), Constraint.CreateFromDto(zAxisClearanceConstraint));
                    });
                }

                constraintsData.ConstraintClearanceFilters.ForEach(filter =>
                {
                    clearanceFilters.Add(filter.Name, ConstraintClearanceFilter.CreateFromDto(filter));
                });

                constraintsData.OtherConstraints.ForEach(cg =>
                {
                    otherConstraints.Add(cg.Kind, ConstraintsGroup.CreateFromDto(cg));
                });

                constraintsData.NetGroups.ForEach(g =>
                {
                    netGroups.Add(g.Name, ConstraintNetGroup.CreateFromDto(g));
                });

                constraintsData.XNetDiffPairs.ForEach(g =>
                {
                    xNetDiffPairs.Add(g.PackedScope, ConstraintxNetDiffPairData.CreateFromDto(g));
                });

                importedDirectiveUniqueIds.AddRange(constraintsData.ConstraintImportedDirectiveUniqueIds);

                // Settings and FileVersion are replaced by new objects built from the DTO.
                Settings = ConstraintsManagerSettings.CreateFromDto(constraintsData.Settings);
                FileVersion = ConstraintsManagerFileVersion.CreateFromDto(constraintsData.FileVersion);

                // Restores "All Nets" when the DTO had no class of that name, ignoring case.
                // Import itself neither sets nor clears IsModified.
                AddPredefinedConstraintNetClassIfDoesNotExist();
            }
            finally
            {
                constraintsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Builds the DTO under the read lock, so other readers continue while writers wait.
        /// </summary>
        public Dto.ConstraintsData Export()
        {
            constraintsLock.EnterReadLock();
            try
            {
                return CreateDtoInstance();
            }
            finally
            {
                constraintsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// The caller must hold the lock. The returned DTO is made of fresh lists, built from each
        /// object's CreateDtoInstance.
        /// </summary>
        private Dto.ConstraintsData CreateDtoInstance()
        {
            List<Dto.Constraint> zAxisClearanceConstraintsList;
            // Mirrors Import: z-axis constraints are written only when the feature is on, and an
            // empty list is written otherwise.
            if (IoCProvider.Resolve<IPCBFeatures>().ZAxisClearanceRule())
            {
                zAxisClearanceConstraintsList = zAxisClearanceConstraints.Values.Select(zAxisClearanceConstraint => zAxisClearanceConstraint.CreateDtoInstance<Dto.Constraint>()).ToList();
            }
            else
            {
                zAxisClearanceConstraintsList = new List<Dto.Constraint>();
            }
            // Ids are written with Guid.ToString, whose default format Guid.Parse reads back on
            // Import, and the reverse name map is left out because Import rebuilds it. Constraint
            // sets are split by runtime type; the matrix-set Cast throws InvalidCastException if
            // CreateDtoInstance returns anything else. Net groups with an empty Name and xNet
            // diff-pair entries that are null or have an empty PackedScope are skipped.
            return new Dto.ConstraintsData
            {
                FlattenedNetName2ConstraintNetId = flattenedNetName2ConstraintNetId.Select(item => new Dto.FlattenedNetName2ConstraintNetIdEntry
                {
                    FlattenedNetName = item.Key,
                    ConstraintNetId = item.Value.ToString()
                }).ToList(),
                ConstraintNets = constraintNets.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintNetClasses = constraintNetClasses.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintDifferentialPairs = constraintDifferentialPairs.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintDifferentialPairClasses = constraintDifferentialPairClasses.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintPinPairs = constraintPinPairs.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintxSignalClasses = constraintxSignalClasses.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintxNets = constraintxNets.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintxNetClasses = constraintxNetClasses.Values.Select(item => item.CreateDtoInstance()).ToList(),
                ConstraintClearancesMatrix = constraintClearancesMatrix.CreateDtoInstance(),
                ConstraintSameNetClearancesMatrix = constraintSameNetClearancesMatrix.CreateDtoInstance(),
                ConstraintSets = constraintSets.Values.Where(constraintSet => !(constraintSet is ConstraintClearancesMatrixSet)).Select(constraintSet => constraintSet.CreateDtoInstance<Dto.Constraint>()).ToList(),
                ConstraintClearancesMatrixSets = constraintSets.Values.Where(constraintSet => constraintSet is ConstraintClearancesMatrixSet).Select(constraintSet => constraintSet.CreateDtoInstance<Dto.ConstraintClearancesMatrixConstraint>()).Cast<Dto.ConstraintClearancesMatrixSet>().ToList(),
                ConstraintCreepageConstraints = creepageConstraints.Values.Select(creepageConstraint => creepageConstraint.CreateDtoInstance<Dto.Constraint>()).ToList(),
                ConstraintZAxisClearanceConstraints = zAxisClearanceConstraintsList,
                ConstraintClearanceFilters = clearanceFilters.Values.Select(filter => filter.CreateDtoInstance()).ToList(),
                OtherConstraints = otherConstraints.Values.Select(cg => cg.CreateDtoInstance()).ToList(),
                NetGroups = netGroups.Values.Where(g=> !string.IsNullOrEmpty(g.Name)).Select(g => g.CreateDtoInstance()).ToList(),
                XNetDiffPairs = xNetDiffPairs.Values.Where(g=> !string.IsNullOrEmpty(g?.PackedScope)).Select(g => g.CreateDtoInstance()).ToList(),
                ConstraintImportedDirectiveUniqueIds = importedDirectiveUniqueIds.ToList(),
                Settings = Settings.CreateDtoInstance(),
                FileVersion = FileVersion.CreateDtoInstance()
            };
        }

        #endregion
    }
}
