/*
 * Declares the COM contract of the schematic's constraint store. For each kind of constraint
 * object (nets, net classes, differential pairs and their classes, xNets, xNet and xSignal
 * classes, pin pairs, constraint sets, creepage, z-axis and other constraints) it offers a count,
 * an index getter and mostly add and remove calls. Further groups cover clearance filters, net
 * groups, xNet pair data, directive constraints, imported directive ids, settings and saving.
 * Interop binds members by vtable position, so new members go after the last one. A failing
 * HRESULT from any member reaches managed callers as an exception.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// The constraints of a schematic project: whether a directive has been imported into them, whether
    /// their scopes follow the schematic's directives, and the handler of the changes an ECO makes to
    /// them (an RT_SchConstraintsECOHandler.ISchConstraintsECOHandler). The constraint manager's
    /// editor (part 181) reads and edits the constraint objects through further members, which come
    /// with it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintsManager
    {
        /// <summary>
        /// The id crosses as a BSTR and the answer as a one-byte bool. Reading that byte as a
        /// four-byte BOOL would pick up bytes the callee never set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectiveImported([MarshalAs(UnmanagedType.BStr)] string uniqueId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreScopesSynchronizedWithSchematicDirectives();
        /// <summary>
        /// The handler comes back typed only as IUnknown. The caller has to cast it to the handler
        /// interface, which makes the runtime call QueryInterface and throw InvalidCastException if
        /// the object lacks that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetECOHandler();
        /// <summary>
        /// StartTransaction takes only a one-byte undo flag and FinishTransaction takes nothing. No
        /// token links the two calls, so nothing in this signature says which start a finish
        /// closes.
        /// </summary>
        void StartTransaction([MarshalAs(UnmanagedType.I1)] bool argUndoable);
        void FinishTransaction();

        // The schematic's constraint objects, sets, constraints, filters, net groups and directives,
        // as 181's importer and exporter read and write them.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrix GetConstraintClearancesMatrix();
        /// <summary>
        /// This has the same return type as GetConstraintClearancesMatrix, so callers tell the two
        /// matrices apart only by which member they call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrix GetConstraintSameNetClearancesMatrix();

        int GetConstraintNetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNet GetConstraintNet(int argIndex);
        /// <summary>
        /// AddMissingNet adds a net by name and returns its ISchConstraintNet. RemoveMissingNet
        /// takes that pointer back rather than a name, so a caller that wants to remove the net
        /// must keep the returned object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNet AddMissingNet([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveMissingNet([MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argNet);

        int GetConstraintNetClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNetClass GetConstraintNetClass(int argIndex);
        /// <summary>
        /// The domain crosses as the TConstraintDomain enum's underlying integer and the predefined
        /// flag as one byte. Removing a net class again takes the interface pointer, not the name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNetClass AddConstraintNetClass([MarshalAs(UnmanagedType.BStr)] string argName, TConstraintDomain argDomain, [MarshalAs(UnmanagedType.I1)] bool argIsPredefined);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintNetClass([MarshalAs(UnmanagedType.Interface)] ISchConstraintNetClass argNetClass);

        int GetConstraintDifferentialPairCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintDifferentialPair GetConstraintDifferentialPair(int argIndex);
        /// <summary>
        /// Both nets must be passed as ISchConstraintNet pointers, such as those returned by
        /// GetConstraintNet or AddMissingNet. This signature accepts no net names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintDifferentialPair AddDifferentialPair([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argPositiveNet, [MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argNegativeNet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveDifferentialPair([MarshalAs(UnmanagedType.Interface)] ISchConstraintDifferentialPair argDifferentialPair);

        int GetConstraintDifferentialPairClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintDifferentialPairClass GetConstraintDifferentialPairClass(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintDifferentialPairClass AddConstraintDifferentialPairClass([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argIsPredefined);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintDifferentialPairClass([MarshalAs(UnmanagedType.Interface)] ISchConstraintDifferentialPairClass argClass);

        int GetConstraintxNetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintxNet GetConstraintxNet(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintxNet AddConstraintxNet([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintxNet([MarshalAs(UnmanagedType.Interface)] ISchConstraintxNet argxNet);

        int GetConstraintxNetClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintxNetClass GetConstraintxNetClass(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintxNetClass AddConstraintxNetClass([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argIsPredefined);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintxNetClass([MarshalAs(UnmanagedType.Interface)] ISchConstraintxNetClass argClass);

        /// <summary>
        /// The xSignal class add takes only a name. The xNet class and differential pair class adds
        /// also take a one-byte predefined flag.
        /// </summary>
        int GetConstraintxSignalClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintxSignalClass GetConstraintxSignalClass(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintxSignalClass AddConstraintxSignalClass([MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintxSignalClass([MarshalAs(UnmanagedType.Interface)] ISchConstraintxSignalClass argClass);

        int GetConstraintPinPairCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintPinPair GetConstraintPinPair(int argIndex);
        /// <summary>
        /// The pin pair takes a one-byte source flag plus the names of other pin pairs packed into
        /// one BSTR. This signature does not fix how names inside that string are separated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintPinPair AddConstraintPinPair([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argIsSource, [MarshalAs(UnmanagedType.BStr)] string argOtherPinPairNames);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintPinPair([MarshalAs(UnmanagedType.Interface)] ISchConstraintPinPair argPinPair);

        int GetConstraintSetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintSet GetConstraintSet(int argIndex);
        /// <summary>
        /// This returns the base ISchConstraintSet even though it adds a clearance matrix set. To
        /// reach GetConstraintClearancesMatrixConstraint or AddOrUpdateClearanceConstraint, cast
        /// the result to ISchConstraintClearancesMatrixSet, which queries the object for that
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintSet AddConstraintClearancesMatrixSet([MarshalAs(UnmanagedType.BStr)] string argUniqueId, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argOriginBoardId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintSet([MarshalAs(UnmanagedType.Interface)] ISchConstraintSet argConstraintSet);

        int GetCreepageConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetCreepageConstraint(int argIndex);
        /// <summary>
        /// Creepage and z-axis adds have the same nine-argument shape as
        /// ISchConstraintObject.AddOrUpdateConstraint, ending in a one-byte preserve flag. Here
        /// they are reached through the manager instead of through a constraint object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint AddOrUpdateCreepageConstraint([MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDescription, [MarshalAs(UnmanagedType.BStr)] string argScope1, [MarshalAs(UnmanagedType.BStr)] string argScope2, [MarshalAs(UnmanagedType.BStr)] string argComment, [MarshalAs(UnmanagedType.BStr)] string argAttributes, [MarshalAs(UnmanagedType.I1)] bool argPreserveRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveCreepageConstraint([MarshalAs(UnmanagedType.Interface)] ISchConstraint argConstraint);

        int GetZAxisClearanceConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetZAxisClearanceConstraint(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint AddOrUpdateZAxisClearanceConstraint([MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDescription, [MarshalAs(UnmanagedType.BStr)] string argScope1, [MarshalAs(UnmanagedType.BStr)] string argScope2, [MarshalAs(UnmanagedType.BStr)] string argComment, [MarshalAs(UnmanagedType.BStr)] string argAttributes, [MarshalAs(UnmanagedType.I1)] bool argPreserveRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveZAxisClearanceConstraint([MarshalAs(UnmanagedType.Interface)] ISchConstraint argConstraint);

        int GetOtherConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetOtherConstraint(int argIndex);
        /// <summary>
        /// Unlike the creepage and z-axis calls, this takes one TConstraintInfo value instead of
        /// separate id, kind, name and scope arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint AddOrUpdateOtherConstraint(TConstraintInfo argConstraintInfo, [MarshalAs(UnmanagedType.I1)] bool argPreserveRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveOtherConstraint([MarshalAs(UnmanagedType.Interface)] ISchConstraint argConstraint);

        /// <summary>
        /// Clearance filters and net groups have count, get and add members, but this interface has
        /// no remove member for either.
        /// </summary>
        int GetClearanceFiltersCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchClearanceFilter GetClearanceFilter(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchClearanceFilter AddClearanceFilter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argExpression);

        /// <summary>
        /// Net groups come back as ISchNetGroup pointers. Their members, layer rules and preserved
        /// clearances are read and changed through that interface.
        /// </summary>
        int GetNetGroupCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroup GetNetGroup(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchNetGroup AddNetGroup([MarshalAs(UnmanagedType.BStr)] string argName);

        int GetxNetDiffPairDataCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchxNetDiffPairData GetxNetDiffPairData(int argIndex);
        /// <summary>
        /// This returns nothing, so the caller does not get back the ISchxNetDiffPairData it
        /// touched and must find it again through the count and index getters. All six arguments
        /// are BSTRs: a scope, two net suffixes, a pair prefix and two xNet names.
        /// </summary>
        void AddOrUpdatexNetDiffPairData([MarshalAs(UnmanagedType.BStr)] string argScope, [MarshalAs(UnmanagedType.BStr)] string argPositiveNetSuffix, [MarshalAs(UnmanagedType.BStr)] string argNegativeNetSuffix, [MarshalAs(UnmanagedType.BStr)] string argDiffPairPrefix, [MarshalAs(UnmanagedType.BStr)] string argPositivexNet, [MarshalAs(UnmanagedType.BStr)] string argNegativexNet);

        /// <summary>
        /// This takes and returns nothing. The three directive getter pairs that follow have no add
        /// or remove members in this interface.
        /// </summary>
        void InitializeDirectiveConstraints();
        int GetDirectiveConstraintNetClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNetClass GetDirectiveConstraintNetClass(int argIndex);
        int GetDirectiveConstraintDifferentialPairCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintDifferentialPair GetDirectiveConstraintDifferentialPair(int argIndex);
        int GetDirectiveConstraintDifferentialPairClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintDifferentialPairClass GetDirectiveConstraintDifferentialPairClass(int argIndex);

        int GetImportedDirectiveUniqueIdCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImportedDirectiveUniqueId(int argIndex);
        /// <summary>
        /// The id crosses as a BSTR and the answer as a one-byte bool. IsDirectiveImported asks
        /// about a single id, while these members list the ids by index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrUpdateImportedDirectiveUniqueId([MarshalAs(UnmanagedType.BStr)] string argUniqueId);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintsManagerSettings GetSettings();
        /// <summary>
        /// Both save members take and return nothing, so a failure can only surface as an exception
        /// raised from a failing HRESULT.
        /// </summary>
        void BeforeConstraintsXmlSave();
        void SaveConstraintsXml();

        // A member 181's schematic export calls (138's ConstraintsManagerAdapter implements it):
        // a constraint set of the given kind other than the clearance matrix sets.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintSet AddConstraintSet([MarshalAs(UnmanagedType.BStr)] string argUniqueId, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argOriginBoardId, TConstraintSetType argConstraintSetType);
    }
}
