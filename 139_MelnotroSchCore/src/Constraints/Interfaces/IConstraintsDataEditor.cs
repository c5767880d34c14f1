/*
 * Mutation contract for the constraint data. It adds, updates, renames and removes constraints and
 * the objects that hold them: nets, buses, differential pairs, pin pairs, xNets, their classes,
 * constraint sets, clearance matrices, net groups and clearance filters. Objects are addressed by
 * Guid, with a parent Guid where one item sits inside another; net groups, clearance filters and
 * xNet diff-pair data are keyed by string instead. Every remover and most setters return bool, and
 * several Add and AddOrUpdate methods return the affected object's interface. The last members
 * handle change signalling, unit system, versioning and saving.
 */
using System.Collections.Generic;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintsDataEditor
    {
        /// <summary>
        /// objectId names the owner of the constraint and constraintId the constraint itself, and
        /// RemoveConstraint takes the same pair. The whole field set (kind, name, description, two
        /// scope expressions, comment, attributes) travels in one call.
        /// </summary>
        IConstraint AddOrUpdateConstraint(Guid objectId, Guid constraintId, int kind, string name, string description, string scope1, string scope2, string comment, IReadOnlyList<string> attributes);
        bool RemoveConstraint(Guid objectId, Guid constraintId);

        /// <summary>
        /// The setters from here on address a constraint by parentObjectId plus objectId.
        /// SetConstraintData and UpdateConstraintAttributes take a mutable List&lt;string&gt; for
        /// attributes, where AddOrUpdateConstraint takes IReadOnlyList&lt;string&gt;.
        /// </summary>
        bool SetConstraintData(Guid parentObjectId, Guid objectId, int kind, string name, string description, string scope1, string scope2, string comment, List<string> attributes);
        bool SetConstraintKind(Guid parentObjectId, Guid objectId, int kind);
        bool SetConstraintName(Guid parentObjectId, Guid objectId, string name);
        bool SetConstraintDescription(Guid parentObjectId, Guid objectId, string description);
        bool SetConstraintScope1Expression(Guid parentObjectId, Guid objectId, string scope1);
        bool SetConstraintScope2Expression(Guid parentObjectId, Guid objectId, string scope2);
        bool AddConstraintAttribute(Guid parentObjectId, Guid objectId, string attribute);
        /// <summary>
        /// An attribute is removed by its integer index, while AddConstraintAttribute takes the
        /// attribute value; UpdateConstraintAttributes passes the whole list in one call.
        /// </summary>
        bool RemoveConstraintAttribute(Guid parentObjectId, Guid objectId, int index);
        bool UpdateConstraintAttributes(Guid parentObjectId, Guid objectId, List<string> attributesList);

        /// <summary>
        /// A node is identified by pin and component unique ids plus its from-to index, role and
        /// order id, inside a nodes container addressed by Guid.
        /// </summary>
        bool AddOrUpdateConstraintNode(Guid constraintNodesContainerId, Guid constraintNodeId, string pinUniqueId, string componentUniqueId, int fromToIndex, TConstraintFromToRole fromToRole, int fromToOrderId);
        bool RemoveConstraintNode(Guid constraintNodesContainerId, Guid constraintNodeId);
        /// <summary>
        /// The caller supplies the validity rule as a predicate on a node Guid, so this interface
        /// holds no rule of its own for which nodes are invalid.
        /// </summary>
        bool RemoveInvalidConstraintNodes(Guid constraintNodesContainerId, Predicate<Guid> isIdOfValidNode);

        /// <summary>
        /// Matrix constraints are addressed by from-scope, to-scope and constraint Guids, and
        /// sameNet selects between the regular and the same-net matrix.
        /// </summary>
        IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(
            Guid fromScopeId, Guid toScopeId, Guid constraintId, int kind, string name, string description, string scope1, string scope2,
            string comment, IReadOnlyList<string> attributes, string overrideClearancePairs, int layerType, uint layerId, bool sameNet);
        /// <summary>
        /// Takes exactly the parameter list of the method above; only its name marks the entry as a
        /// default.
        /// </summary>
        IConstraintClearancesMatrixConstraint AddOrUpdateDefaultConstraintClearancesMatrixConstraint(
            Guid fromScopeId, Guid toScopeId, Guid constraintId, int kind, string name, string description, string scope1, string scope2,
            string comment, IReadOnlyList<string> attributes, string overrideClearancePairs, int layerType, uint layerId, bool sameNet);
        bool RemoveConstraintClearancesMatrixConstraint(Guid fromScopeId, Guid toScopeId, Guid constraintId, bool sameNet);
        /// <summary>
        /// Unlike the two methods above, this one returns a nullable result, so callers must handle
        /// null. It takes a single objectId and has no overrideClearancePairs or sameNet argument.
        /// </summary>
        IConstraintClearancesMatrixConstraint? AddOrUpdateConstraintClearancesMatrixSetConstraint(
            Guid objectId, Guid constraintId, int kind, string name, string description, string scope1, string scope2,
            string comment, IReadOnlyList<string> attributesList, int layerType, uint layerId);

        /// <summary>
        /// Returns a non-nullable IConstraintNet, while the bus counterpart below returns nothing.
        /// </summary>
        IConstraintNet AddConstraintNetIfDoesNotExist(Guid objectId, string flattenedNetName);
        bool RemoveConstraintNet(Guid objectId);
        /// <summary>
        /// In these membership edits, parentId is the class or xNet and objectId is the net.
        /// </summary>
        bool AddNetToNetClass(Guid parentId, Guid objectId);
        bool RemoveNetFromNetClass(Guid parentId, Guid objectId);
        bool AddNetToxNet(Guid parentId, Guid objectId);
        bool RemoveNetFromxNet(Guid parentId, Guid objectId);
        /// <summary>
        /// The Contains*Named checks go by name only, so a caller can test a name before adding or
        /// renaming.
        /// </summary>
        bool ContainsNetNamed(string name);

        void AddConstraintBusIfDoesNotExist(Guid objectId, string flattenedNetName);

        /// <summary>
        /// A differential pair refers to its positive and negative nets by constraint net Guid;
        /// SetDifferentialPairNets takes both Guids in one call.
        /// </summary>
        IConstraintDifferentialPair AddConstraintDifferentialPairIfDoesNotExist(Guid objectId, string name, Guid positiveConstraintNetId, Guid negativeConstraintNetId);
        bool RemoveConstraintDifferentialPair(Guid objectId);
        bool AddDifferentialPairToDifferentialPairClass(Guid parentId, Guid objectId);
        bool RemoveDifferentialPairFromDifferentialPairClass(Guid parentId, Guid objectId);
        bool ContainsDifferentialPairNamed(string name);
        bool SetDifferentialPairName(Guid objectId, string newName);
        bool SetDifferentialPairNets(Guid objectId, Guid positiveConstraintNetId, Guid negativeConstraintNetId);

        /// <summary>
        /// Pin pairs can be added in two ways: by a caller-chosen Guid with no return value, or by
        /// name and primitive unique ids, which returns the pin pair.
        /// </summary>
        void AddConstraintPinPairIfDoesNotExist(Guid objectId, string name, bool isSource);
        IConstraintPinPair AddConstraintPinPair(string name, bool isSource, IEnumerable<string> primitivesUniqueIds);
        bool RemoveConstraintPinPair(Guid objectId);
        /// <summary>
        /// This rename takes both the new and the current name, and the xNet, xNet class, net
        /// class, diff-pair class and xSignal class renames follow the same shape.
        /// SetDifferentialPairName and SetConstraintClassName take only the new name.
        /// </summary>
        bool RenameConstraintPinPair(Guid constraintPinPairId, string newName, string currentName);
        bool ContainsPinPairNamed(string name);
        bool SetPinPairIsSource(Guid objectId, bool newIsSource);
        bool AddPinPairToxSignalClass(Guid parentId, Guid objectId);
        bool RemovePinPairFromxSignalClass(Guid parentId, Guid objectId);

        /// <summary>
        /// Member Guids arrive through provider delegates rather than lists, so the caller hands
        /// over functions that yield the net and pin pair Guids.
        /// </summary>
        IConstraintxNet AddConstraintxNetIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> netsIdsProvider, Func<IEnumerable<Guid>> pinPairsIdsProvider);
        bool RemoveConstraintxNet(Guid objectId);
        bool RenameConstraintxNet(Guid constraintxNetId, string newName, string currentName);
        bool ContainsxNetNamed(string name);

        bool AddConstraintxNetClassIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> constraintxNetsIds);
        bool AddxNetToxNetClass(Guid objectId, Guid constraintObjectId);
        bool RemovexNetFromxNetClass(Guid objectId, Guid constraintObjectId);
        /// <summary>
        /// This method takes an isPredefined flag when adding a class by name; the Guid-based
        /// IfDoesNotExist variants take no such flag.
        /// </summary>
        IConstraintxNetClass AddConstraintxNetClass(string name, bool isPredefined);
        bool RemoveConstraintxNetClass(Guid objectId);
        bool RenameConstraintxNetClass(Guid constraintxNetClassId, string newName, string currentName);
        bool ContainsxNetClassNamed(string name);

        /// <summary>
        /// A constraint set can be added in a name-only IfDoesNotExist form that returns bool, or
        /// in a full form that takes a set type and an origin board id and returns the set.
        /// </summary>
        bool AddConstraintSetIfDoesNotExist(Guid objectId, string constraintSetName);
        IConstraintSet AddConstraintSet(Guid objectId, string name, TConstraintSetType constraintSetType, string originBoardId);
        bool RemoveConstraintSet(Guid objectId);
        /// <summary>
        /// Objects are linked to sets one set Guid at a time, and ClearConstraintSets needs only
        /// the object Guid.
        /// </summary>
        bool AddObjectConstraintSet(Guid objectId, Guid constraintSetId);
        bool RemoveObjectConstraintSet(Guid objectId, Guid constraintSetId);
        bool ClearConstraintSets(Guid objectId);

        bool AddConstraintClearancesMatrixSetIfDoesNotExist(Guid objectId, string constraintSetName);
        IConstraintClearancesMatrixSet AddConstraintClearancesMatrixSet(Guid objectId, string name, string originBoardId);
        /// <summary>
        /// Links one clearance-matrix cell, given by its from-scope and to-scope Guids, to a set by
        /// the set's Guid.
        /// </summary>
        bool SetConstraintClearancesMatrixConstraintSet(Guid fromScopeId, Guid toScopeId, Guid setId);

        bool SetConstraintClassName(Guid objectId, string newName);

        bool AddConstraintNetClassIfDoesNotExist(Guid objectId, string name, TConstraintDomain domain, Func<IEnumerable<Guid>> netsIdsProvider);
        IConstraintNetClass AddConstraintNetClass(string name, TConstraintDomain domain, bool isPredefined);
        bool RemoveConstraintNetClass(Guid objectId);
        bool SetConstraintNetClassDomain(Guid objectId, TConstraintDomain value);
        bool ContainsNetClassNamed(string name);
        bool RenameConstraintNetClass(Guid constraintNetClassId, string newName, string currentName);

        bool AddConstraintDifferentialPairClassIIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> differentialPairs);
        IConstraintDifferentialPairClass AddConstraintDifferentialPairClass(string name, bool isPredefined);
        bool RemoveConstraintDifferentialPairClass(Guid objectId);
        bool RenameConstraintDifferentialPairClass(Guid constraintDifferentialPairClassId, string newName, string currentName);
        bool ContainsDifferentialPairClassNamed(string name);

        bool AddConstraintxSignalClassIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> pinPairsIdsProvider);
        IConstraintxSignalClass AddConstraintxSignalClass(string name);
        bool RemoveConstraintxSignalClass(Guid objectId);
        bool ContainsxSignalClassNamed(string name);
        bool RenameConstraintxSignalClass(Guid constraintxSignalClassId, string newName, string currentName);

        /// <summary>
        /// Scopes form two levels: a from-scope is added for a constraint object, and to-scopes are
        /// added under a from-scope Guid. In both, sameNet picks the matrix.
        /// </summary>
        IConstraintClearancesMatrixFromScope AddConstraintClearancesMatrixFromScope(Guid constraintObjectId, bool sameNet);
        bool RemoveConstraintClearancesMatrixFromScope(Guid fromScopeId, bool sameNet);
        IConstraintClearancesMatrixToScope AddConstraintClearancesMatrixToScope(Guid fromScopeId, Guid constraintObjectId, bool sameNet);
        bool RemoveConstraintClearancesMatrixToScope(Guid fromScopeId, Guid toScopeId, bool sameNet);

        /// <summary>
        /// Observed directive ids are strings attached to an observer Guid.
        /// </summary>
        bool AddObservedDirectiveUniqueId(Guid constraintDirectiveObserverId, string observedDirectiveUniqueId);
        bool RemoveObservedDirectiveUniqueId(Guid constraintDirectiveObserverId, string observedDirectiveUniqueId);

        /// <summary>
        /// The unit system is stored as a plain string and has a matching getter.
        /// </summary>
        void SetUnitSystem(string unitSystem);
        string GetUnitSystem();

        /// <summary>
        /// Creepage is the only AddOrUpdate constraint form here without a comment parameter; the
        /// z-axis and other forms take one.
        /// </summary>
        IConstraint AddOrUpdateCreepageConstraint(Guid constraintId, int kind, string name, string description, string scope1, string scope2, IReadOnlyList<string> attributes);

        bool RemoveCreepageConstraint(Guid constraintId);

        IConstraint AddOrUpdateZAxisClearanceConstraint(Guid constraintId, int kind, string name, string description, string scope1, string scope2, string comment, IReadOnlyList<string> attributes);

        bool RemoveZAxisClearanceConstraint(Guid constraintId);

        IConstraint AddOrUpdateOtherConstraint(Guid constraintId, int kind, string name, string description, string scope1, string scope2, string comment, IReadOnlyList<string> attributes);

        bool RemoveOtherConstraint(Guid constraintId);

        /// <summary>
        /// Net groups are keyed by name, not Guid. Members, layer rules and creepage or z-axis
        /// rules are attached to a group through that name, and distances are passed as strings.
        /// </summary>
        IConstraintNetGroupMember AddNetGroupMember(string groupName, string memberId);
        IConstraintNetGroup AddOrUpdateNetGroup(string name);
        bool RemoveNetGroup(string name);
        void PreserveClearanceRuleInGroup(string groupName, string fromScope, string toScope);
        /// <summary>
        /// Here layerType is uint, while the clearance-matrix methods take it as int.
        /// </summary>
        IConstraintNetGroupLayerRule AddNetGroupLayerRule(string groupName, uint layerType, uint layerId, string toScope, string attributeString);
        void SetCreepageRuleInGroup(string name, string toScope, string distance);
        void SetZAxisClearanceRuleInGroup(string name, string toScope, string distance);
        bool ClearGroup(string groupName);

        /// <summary>
        /// Clearance filters are keyed by name, and the filter expression is passed as a string.
        /// </summary>
        IConstraintClearanceFilter AddOrUpdateClearanceFilter(string name, string expression);
        bool RemoveClearanceFilter(string name);

        /// <summary>
        /// xNet diff-pair data is keyed by packedScope, which RemovexNetDiffPairData also takes.
        /// </summary>
        IConstraintxNetDiffPairData AddOrUpdatexNetDiffPairData(string packedScope, string positiveNetSuffix, string negativeNetSuffix, string diffPairPrefix, List<string> xNets);

        bool RemovexNetDiffPairData(string packedScope);

        /// <summary>
        /// Returns bool, unlike most AddOrUpdate methods here, which return the object.
        /// </summary>
        bool AddOrUpdateImportedDirectiveUniqueId(string uniqueId);

        /// <summary>
        /// Takes no arguments, so a caller signals that something changed without saying what.
        /// </summary>
        void ConstraintsDataChanged();

        void SetMinorVersion(int minorVersion);
        void SetFileVersionInfo(string versionInfo);
        /// <summary>
        /// Saving is split into BeforeConstraintsDataSave and SaveConstraintsData. Nothing in the
        /// interface ties the two together, so any order a caller needs is the caller's job.
        /// </summary>
        void BeforeConstraintsDataSave();
        void SaveConstraintsData();
    }
}
