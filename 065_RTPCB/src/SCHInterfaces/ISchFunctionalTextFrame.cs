using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
// This file is generated automatically based on information
// available in TDDB, please do not edit
// 
// ISchFunctionalTextFrame
///<summary>
///INTERNAL USE ONLY
///<para>No documentation is available.</para>
/// </summary>
    [Guid("FA06617B-9029-498B-932D-392D93BC8CFA"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    ComVisible(true)]
    public interface ISchFunctionalTextFrame : ITextFrame, IRectangle, IGraphicalObject, IBasicContainer
    {
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_GeneralField (UInt16 argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_GeneralField2 (UInt16 argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_LongGeneralField (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_LongGeneralField2 (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IGraphicalObject Available since DXP 22.1.</para>
       /// </summary>
        void SetState_GraphicalObjectField ([MarshalAs(UnmanagedType.Interface)] IGraphicalObject  argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_IsAccessible ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Text ([MarshalAs(UnmanagedType.BStr), In] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// TextForFindReplace: Attribute , Available since DXP 22.1 .
        void SetState_TextForFindReplace ([MarshalAs(UnmanagedType.BStr), In] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// IndexInSheetForSave: Attribute , Available since DXP 22.1 .
       /// </summary>
        void SetState_IndexInSheetForSave (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_OwnerIndexForSave (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_OwnerIndexForSaveAdditionalList ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_IndexAtDeletion (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_UniqueId ([MarshalAs(UnmanagedType.BStr), In] string argS );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_UniqueIdInReuseBlock ([MarshalAs(UnmanagedType.BStr)] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Attribute</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_IsSchematicBlockObject ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        Rt_Schematic.TObjectId  GetState_ObjectId ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  GetState_Original ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  GetState_Container ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  GetState_OriginalContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  GetState_TopMostContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  GetState_OriginalTopMostContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool  GetState_IsInContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchParameter Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter  GetState_ParameterByName ([MarshalAs(UnmanagedType.BStr), In] string argName );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_ParameterCount ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        UInt16 GetState_GeneralField ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        UInt16 GetState_GeneralField2 ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_LongGeneralField ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_LongGeneralField2 ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IGraphicalObject Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject  GetState_GraphicalObjectField ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool  GetState_IsAccessible ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// TextForFindReplace: Method , Available since DXP 22.1 .
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TextForFindReplace ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// IndexInSheetForSave: Method , Available since DXP 22.1 .
       /// </summary>
        int GetState_IndexInSheetForSave ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_OwnerIndexForSave ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_IndexAtDeletion ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IGraphicalObject Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject  GetState_GraphicalContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_IgnoreOnLoad ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueIdInReuseBlock ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  I_Replicate_SetOriginal ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  I_Replicate_ForgetOriginal ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer  I_Replicate_TransferOriginal ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void I_RestoreFromCopy ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argCopyContainer );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void I_CopyTo_ForgetOriginal ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void I_CopyTo_KeepOriginal ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        int I_IndexOfObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void AddContainedObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void RemoveContainedObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void InsertObjectAt ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject , int argi );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void RestoreOriginal ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void DeleteAll ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void FreeAllContainedObjects ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void RemoveAndFreeChildObjects ([In] ref Rt_Schematic.TObjectSet argObjectSet );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Default (Rt_Schematic.TUnitSystem argUnit , [MarshalAs(UnmanagedType.I1)] bool argIsNewObject , [MarshalAs(UnmanagedType.I1)] bool argByDataObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchParameter Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter  AddParameter ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchParameter Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter  AddParameter (Rt_Schematic.TParameterType argParamType , [MarshalAs(UnmanagedType.BStr), In] string argName , [MarshalAs(UnmanagedType.BStr), In] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchParameter Available since DXP 22.1.</para>
       /// </summary>
        void RemoveParameter ([MarshalAs(UnmanagedType.Interface), In] ISchParameter argParameter );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ReadOnly ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void PreProcess_Import_FromUser ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void PostProcess_Import_FromUser ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void IncrementString ([MarshalAs(UnmanagedType.BStr), In] string argIncStringA , [MarshalAs(UnmanagedType.BStr), In] string argIncStringB , [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void ResetUniqueIds ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int ObjectsCount ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int ObjectsCount_AllLevels ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void MoveObjectToIndex ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject , int argIndex );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void MoveObjectToEnd ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void MoveObjectToBeginning ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void MoveObjectBehindReference ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove , [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void MoveObjectBeforeReference ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove , [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetOwnerContainerForFieldObjects ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: RT_SafeInterfaceList.ISafeInterfaceList Available since DXP 22.1.</para>
       /// </summary>
        void GetIteratedObjects (Rt_Schematic.TIterationDepth argIterationDepth , [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: RT_SafeInterfaceList.ISafeInterfaceList Available since DXP 22.1.</para>
       /// <para>Interface reference: RT_SafeInterfaceList.ISafeInterfaceList Available since DXP 22.1.</para>
       /// </summary>
        void AddAllToListForSave ([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList , [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: RT_SafeInterfaceList.ISafeInterfaceList Available since DXP 22.1.</para>
       /// </summary>
        void AddAllToListForSave_Additional ([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame ([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG , [MarshalAs(UnmanagedType.I1), In] bool argSkipServerParameters , [MarshalAs(UnmanagedType.I1), In] bool argIgnoreUndoRedoAttributes );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        int ReportAttributesDifferences ([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG , [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes , [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void ExportToDebug ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void SetOwnerContainerFor ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void BeforeRemoveAsContainedObject ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchDocument Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument  GetDocument ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchDocument Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument  GetOwnerDocumentExt ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IBasicContainer Available since DXP 22.1.</para>
       /// </summary>
        void CopyUniqueIds ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argSourceContainer );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void DestroyObject ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: RT_SchDataModel.ISchDataObject Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject  GetSchDataObject ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetIndexAtDeletion (int argIndex );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetIndexAtDeletion ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void BeforePlacing ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void AfterPlacing ([MarshalAs(UnmanagedType.I1)] bool argCancelled );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
        rt_basic.TLocation  GetState_Location ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        UInt32 GetState_Color ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        UInt32 GetState_AreaColor ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Thickened ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_OwnerPartId ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        byte GetState_OwnerPartDisplayMode ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PopupString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        RT_Workspace.TErrorKind GetState_ErrorKind ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        UInt32 GetState_ErrorColor ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        byte GetState_SelectionMemoryFlags ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory (int argMemoryIndex );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableAddToHotSpots ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ContextHelpTopicName ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        int GetState_UnionIndex ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPlacementMode ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
        void SetState_Location (rt_basic.TLocation argLocation );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Color (UInt32 argColor );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_AreaColor (UInt32 argColor );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Selection ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_EnableDraw ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Disabled ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Dimmed ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_Thickened ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_OwnerPartId (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_OwnerPartDisplayMode (byte argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_LiveHighlightValue ([MarshalAs(UnmanagedType.BStr)] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_ErrorKind (RT_Workspace.TErrorKind argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_ErrorColor (UInt32 argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_DisplayError ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_ErrorString ([MarshalAs(UnmanagedType.BStr), In] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_CompilationMasked ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_SelectionMemoryFlags (byte argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_InSelectionMemory (int argMemoryIndex , [MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_EnableAddToHotSpots ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_UnionIndex (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_GraphicallyLocked ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_InPlacementMode ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_xSizeySize ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetEnableDraw ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        Basic.TCoordRect  GetState_OwnBoundingRectangle ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnBoundingRectangle ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void GraphicallyInvalidate ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// LocationString: Method , Available since DXP 22.1 .
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LocationString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        rt_basic.TLocation  GetState_CenterLocation ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void ResetErrorFields ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Rotate90: Method , Available since DXP 22.1 .
       /// SchematicSpecific
       /// SchematicSpecific
        void RotateBy90 (rt_basic.TLocation argCenter , Rt_Schematic.TRotationBy90 arg );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        void MoveByXY (int argX , int argY );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void MoveToXY (int argX , int argY );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        void Mirror (rt_basic.TLocation argxis );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters ([MarshalAs(UnmanagedType.BStr)] string argParameters );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IGraphicalObject Available since DXP 22.1.</para>
       /// </summary>
        void InitiatePlacementProcess ([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: IGraphicalObject Available since DXP 22.1.</para>
       /// </summary>
        void FinalizePlacementProcess ([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetState_SelectionFlag ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void SetSelectionWithHitLocation ([MarshalAs(UnmanagedType.I1)] bool argValue , rt_basic.TLocation argLocation );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        void ShiftPositionByXY (int argX , int argY );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void UpdateHighlightedSpots ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDragWires ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBusObject ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void MarkFontEntryInFontTable ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void MarkStyleEntryInStyleTable ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void AfterUndoRedoPlace ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void AfterUndoRedoModify ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDelete ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUserInPhysicalDocument ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEditableInPhysicalDocument ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void InvalidateBoundsRect ([MarshalAs(UnmanagedType.I1)] bool argWithChildren );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void PushOwnerContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SpatialImpinging</para>
       /// <para>SpatialImpinging</para>
       /// <para>SpatialImpinging</para>
       /// </summary>
        void SaveStateBeforeScrapCompile ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void ClearScrapCompileChanges ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
        void RegisterDefaultParameters ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit (rt_basic.TLocation argLocation , int argTolerance );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ISchDocument Available since DXP 22.1.</para>
       /// <para>Interface reference: ISCH_GraphicalViewInterface Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit (rt_basic.TLocation argLocation , [MarshalAs(UnmanagedType.Interface), In] ISchDocument argISchDocument , [MarshalAs(UnmanagedType.Interface), In]  ISCH_GraphicalViewInterface argGraphicalInterface );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        void SetState_Corner (rt_basic.TLocation argLocation );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        void SetState_LineStyle (Rt_Schematic.TLineStyle argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        void SetState_LineWidth (Rt_Schematic.TSize argSize );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        void SetState_IsSolid ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        void SetState_Transparent ([MarshalAs(UnmanagedType.I1)] bool argB );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        rt_basic.TLocation  GetState_Corner ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        Rt_Schematic.TLineStyle  GetState_LineStyle ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        Rt_Schematic.TSize  GetState_LineWidth ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// </summary>
       /// Location: Method , Available since DXP 22.1 .
       /// Alignment: Method , Available since DXP 22.1 .
       /// WordWrap: Method , Available since DXP 22.1 .
       /// Corner: Method , Available since DXP 22.1 .
       /// LineStyle: Method , Available since DXP 22.1 .
       /// LineWidth: Method , Available since DXP 22.1 .
       /// IsSolid: Method , Available since DXP 22.1 .
       /// Transparent: Method , Available since DXP 22.1 .
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_SizeChanged (rt_basic.TLocation argNewLocation , rt_basic.TLocation argSecondCorner , SCHInterfaces.TSizeChangeDirection  argSizeChangeDirection );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_IppSizeChanged (rt_basic.TLocation argNewLocation , rt_basic.TLocation argSecondCorner , SCHInterfaces.TSizeChangeDirection  argSizeChangeDirection );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_FontId (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_TextColor (UInt32 argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_Alignment (Rt_Schematic.THorizontalAlign argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_WordWrap ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_ShowBorder ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_ClipToRect ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_EncodedText ([MarshalAs(UnmanagedType.BStr)] string argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_TextMargin (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_IsMouseOver ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_RepaintAfterMouseMove ([MarshalAs(UnmanagedType.I1)] bool argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        void SetState_LastMouseOverRect (int argValue );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        int GetState_FontId ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        UInt32 GetState_TextColor ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        Rt_Schematic.THorizontalAlign  GetState_Alignment ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_WordWrap ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBorder ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClipToRect ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EncodedText ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        int GetState_TextMargin ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
       /// DisplayString: Method , Available since DXP 22.1 .
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMouseOver ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NeedRepaintOnMouseMove ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        int GetState_TextReferenceItemCount ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// <para>Interface reference: RT_Workspace.ITextReferenceItem Available since DXP 22.1.</para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// <para>Interface reference: RT_Workspace.ITextReferenceItem Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.ITextReferenceItem  GetState_TextReferenceItem (int argIndex );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RepaintAfterMouseMove ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        int GetState_LastMouseOverRect ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// <para>SchematicSpecific</para>
       /// </summary>
        void CalculateFrameSize ([MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argGraphicalInterface );
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckAndReportIfContainsAnyReferenceItems ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        Rt_Schematic.TVerticalAlign  GetState_VerticalAlignment ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHidden ();
       /// <summary>
       /// <para>Available since DXP 22.1Method</para>
       /// <para>INTERNAL USE ONLY </para>
       /// <para>Interface reference: ITextFrame Available since DXP 22.1.</para>
       /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RepresentsKeyComponent ();
   }
}
