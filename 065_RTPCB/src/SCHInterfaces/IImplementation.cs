/*
 * Declares the COM vtable of a component's model implementation. The container slots come first,
 * in the same list and order as the group that opens IGraphicalObject. The implementation's own
 * slots follow: name, type, current flag and map string, datafile links, lock and unlock calls,
 * setup from database, design-library or GUID parameters, and definer lookup. Bools marked I1
 * cross as one byte and BStr strings as COM BSTRs. The interface derives only from
 * IBasicContainer, and the runtime builds the vtable from this declaration alone, so each slot's
 * position comes from its place here.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// A model implementation of a component. The inherited slots are declared again first, in base
    /// order, as the interfaces beside it do.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImplementation : IBasicContainer
    {
        /// <summary>
        /// This group matches IGraphicalObject's opening group member for member. Editing one copy
        /// without the other makes the two interfaces disagree on where these slots lie.
        /// </summary>
        void SetState_GeneralField(UInt16 argValue);
        void SetState_GeneralField2(UInt16 argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        /// <summary>
        /// IGraphicalObject here means SCHInterfaces.IGraphicalObject, the interface declared in
        /// this same namespace.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        TObjectId GetState_ObjectId();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_Original();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_Container();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_TopMostContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalTopMostContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);
        int GetState_ParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        UInt16 GetState_GeneralField();
        UInt16 GetState_GeneralField2();
        int GetState_LongGeneralField();
        int GetState_LongGeneralField2();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObjectField();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAccessible();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TextForFindReplace();
        int GetState_IndexInSheetForSave();
        int GetState_OwnerIndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList();
        int GetState_IndexAtDeletion();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable();
        void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueIdInReuseBlock();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        void I_RestoreFromCopy([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        int I_IndexOfObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void AddContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void RemoveContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void InsertObjectAt([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);
        void RestoreOriginal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// With ref, TObjectSet is passed by address in both directions, so changes made by the
        /// callee are seen after the call.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
        void SetState_Default( TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        /// <summary>
        /// Each AddParameter overload is a separate slot. The compiler picks one by its arguments,
        /// and the no-argument form sits first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter( TParameterType argParamType, [In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void RemoveParameter([In][MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ReadOnly();
        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();
        void IncrementString([In][MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In][MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
        void ResetUniqueIds();
        int ObjectsCount();
        int ObjectsCount_AllLevels();
        void MoveObjectToIndex([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);
        void MoveObjectToEnd([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectToBeginning([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectBehindReference([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        void GetIteratedObjects( TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In][MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In][MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// The description is an in/out BSTR: the callee may replace the caller's string, and the
        /// new text is copied back after the call, apart from the int result.
        /// </summary>
        int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
        void DestroyObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataObject GetSchDataObject();
        void SetIndexAtDeletion(int argIndex);
        int GetIndexAtDeletion();
        void BeforePlacing();
        /// <summary>
        /// AfterPlacing ends the repeated container group; the implementation's own slots start
        /// after it.
        /// </summary>
        void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void SetState_Description([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The setters run description, name, type, current flag, map string. The getters that
        /// follow cover name, type, current flag and map string in that order; Description has a
        /// setter but no getter here.
        /// </summary>
        void SetState_ModelName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ModelType([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsCurrent([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_MapAsString([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelType();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCurrent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_MapAsString();
        /// <summary>
        /// Links are reached by a count and a plain int index. The interface sets no index base or
        /// range check, and a null link pointer from the native side comes back as a null
        /// reference.
        /// </summary>
        int GetState_DatafileLinkCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_ModelDatafileLink GetState_SchDatafileLink(int argI);
        /// <summary>
        /// The three BSTR arguments go in the order entity name, location, file kind. All three are
        /// strings, so swapping them would still compile and would send the wrong text.
        /// </summary>
        void AddDataFileLink([MarshalAs(UnmanagedType.BStr)] string argEntityName, [MarshalAs(UnmanagedType.BStr)] string argLocation, [MarshalAs(UnmanagedType.BStr)] string argFileKind);
        void CopyDatafileLinksFrom([MarshalAs(UnmanagedType.Interface)] IImplementation argImplementation);
        /// <summary>
        /// There are two lock pairs, general and database. Each lock and unlock is its own
        /// argument-free slot, and nothing in the interface pairs a lock with its unlock.
        /// </summary>
        void LockImplementation();
        void LockDatabaseImplementation();
        void UnLockImplementation();
        void UnLockDatabaseImplementation();
        /// <summary>
        /// All three setup slots take the owning component and a BSTR parameter string. The
        /// design-library and GUID forms add an int index that the database form does not have.
        /// </summary>
        void SetState_FromDatabaseParameters([MarshalAs(UnmanagedType.Interface)] ISchComponent argComponent, [MarshalAs(UnmanagedType.BStr)] string argParamsString);
        void SetState_FromDesignLibraryParameters([MarshalAs(UnmanagedType.Interface)] ISchComponent argComponent, [MarshalAs(UnmanagedType.BStr)] string argParamsString, int argIndex);
        void SetState_FromGUIDParameters([MarshalAs(UnmanagedType.Interface)] ISchComponent argComponent, [MarshalAs(UnmanagedType.BStr)] string argParamsString, int argIndex);
        /// <summary>
        /// The GUID getters come in the order revision, item, vault, while the setters at the end
        /// of the interface come in the order item, revision, vault.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelVaultGUID();
        /// <summary>
        /// The definer is named by a BSTR interface designator, the same kind of argument
        /// GetState_DefinerByInterfaceDesignator takes below.
        /// </summary>
        void RemoveAndFreeDefiner([MarshalAs(UnmanagedType.BStr)] string argDesignatorInterface);
        /// <summary>
        /// GetDataObject is a slot of its own, apart from GetSchDataObject in the container group,
        /// although both return ISchDataObject.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataObject GetDataObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapDefiner GetState_DefinerByInterfaceDesignator([MarshalAs(UnmanagedType.BStr)] string argDesignator);
        /// <summary>
        /// These setters carry no MarshalAs attribute. String parameters of a COM interface default
        /// to BSTR, so they cross the same way as the explicitly marked strings above.
        /// </summary>
        void SetState_ModelItemGUID(string value);
        void SetState_ModelRevisionGUID(string value);
        void SetState_ModelVaultGUID(string value);
    }
}
