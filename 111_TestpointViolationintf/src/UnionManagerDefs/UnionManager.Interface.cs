/*
 * Declares the contract shared by managed and native code for managing unions. It has a byte-sized
 * enum of union content options with constants for its lowest and highest members, a COM interface
 * that a union manager implementation exposes, and an enumerator interface over union records.
 * Both interfaces are IUnknown-based, so native callers reach each method through its slot, and
 * each slot is set by the method's position in the declaration. Arguments cross the boundary with
 * explicit marshalling: bools as one byte, strings as BSTR and objects as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Edp.Classes;

using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Interfaces;

using Melnotro.Dxp.Interfaces;
using BaseImplementation_intf;
using Melnotro.Edp.Interfaces;
using PCB;
using Legacy_MigrationDefs;
using Datalib0_intf;
using StdTypesArray_intf;
using AbstractContainer_intf;
using PrimitiveEnumCallBack_intf;
using Request_intf;
using DynObjectRefArray_intf;
using PCBExceptions;
using Server;
using DynUnionRecArray_intf;
using TypeWrapperInterfaces;
using UnionRecEnumerator_intf;
using UnionManagerDefs;
using RT_PCB;
using PCB.UnionManager_intf;
using PCB.UnionManager;
using PCB.LegacyServerDoc;


namespace UnionManagerDefs
{
    /// <summary>
    /// The byte backing keeps each value one byte wide, so eucFromRigidRoot is 0 and
    /// eucAddSmartObjects is 1 on both sides of the boundary.
    /// </summary>
    public enum     TEnumUnionContentOption : byte
    {
    	eucFromRigidRoot,
    	eucAddSmartObjects
    }
    /// <summary>
    /// First and Last mirror the lowest and highest enum members, so a loop from First to Last
    /// visits both options; a member added after eucAddSmartObjects must become the new Last or it
    /// falls outside that range.
    /// </summary>
    public static class TEnumUnionContentOptionConsts
    {
        public const TEnumUnionContentOption First = TEnumUnionContentOption.eucFromRigidRoot;
        public const TEnumUnionContentOption Last = TEnumUnionContentOption.eucAddSmartObjects;
    } 
}

namespace UnionManager_intf
{
	/// <summary>
	/// The Guid fixes the interface identity for QueryInterface. Because the layout is
	/// IUnknown-based and derives from IBaseImplementation, the inherited methods take the first
	/// slots and the members below follow in declaration order. Inserting, removing or reordering
	/// any of them shifts every later slot and breaks callers compiled against the old layout.
	/// </summary>
	[Guid("4e3065f8-1fc5-585b-bb6c-492a46c28663"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface         ITrivialUnionManagerImplementation : BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The wrapper travels as nint, so the value is pointer-sized and stays correct in both
		/// 32-bit and 64-bit processes.
		/// </summary>
		nint GetOrCreateNativeWrapper();

		/// <summary>
		/// Takes the same pointer-sized value that GetOrCreateNativeWrapper returns.
		/// </summary>
		void  SetNativeWrapper( nint argValue);

		/// <summary>
		/// The return crosses as a COM interface pointer, so the managed wrapper must be an object
		/// that COM can expose.
		/// </summary>
		[return: MarshalAs( UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void  SetManagedWrapper([MarshalAs( UnmanagedType.Interface), In] object argValue);

		/// <summary>
		/// UnmanagedType.I1 marshals the flag as a single byte rather than the 4-byte BOOL default,
		/// so a native caller passing a one-byte boolean is read correctly.
		/// </summary>
		void  DoDispose([MarshalAs( UnmanagedType.I1)] bool argDestroyNativeWrapper);

		/// <summary>
		/// In marks the board as marshalled only from caller to callee.
		/// </summary>
		void  InitAfterCreation([MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		void  DirectAddPrimitiveToUnion ( int argUnionID,
								[MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive,
								RT_PCB.TUnionTypeID argUnionTypeID);

		void  DirectRemoveObjectFromUnion ( int argUnionID,
								[MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP,
								[MarshalAs( UnmanagedType.Interface), In] object argProc);

		void  AddPrimitiveToUnion ( int argUnionID,
								[MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive,
								RT_PCB.TUnionTypeID argUnionTypeID);

		void  AddObjectsToUnion ( int argUnionID,
								[MarshalAs( UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argPrimList,
								[MarshalAs( UnmanagedType.I1)] bool argIsRemoveUnusedUnions,
								RT_PCB.TUnionTypeID argUnionTypeID);

		void CreateUnionForSelectedObjects (	[MarshalAs( UnmanagedType.Interface), In] GraphicalInterface.IPCBGraphicalViewInterface argGraphicalInterface,
												[MarshalAs( UnmanagedType.I1)] bool argIsSilent);

		int CreateUnionForObject ( [MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive,
	                      	 		RT_PCB.TUnionTypeID argUnionTypeID, [MarshalAs( UnmanagedType.I1)] bool argCreateName );

		int CreateUnionForObjects ( [MarshalAs( UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argPrimList,
								 RT_PCB.TUnionTypeID argUnionTypeID, [MarshalAs( UnmanagedType.I1)] bool argCreateName );

		/// <summary>
		/// The name crosses as a BSTR. The union ID is supplied by the caller here, whereas the
		/// CreateUnionFor members return an int instead.
		/// </summary>
		void CreateEmptyUnion (	RT_PCB.TUnionTypeID argUnionTypeID,
								int argUnionID,
								[MarshalAs( UnmanagedType.BStr), In] string argName,
								[MarshalAs( UnmanagedType.I1)] bool argAllowNameDuplicates);

		void RenameUnion ( int argUnionID,
						[MarshalAs( UnmanagedType.BStr), In] string argNewName);

		void BreakUnionByID ( int argUnionID );

		void BreakUnionForChosenObjects (	[MarshalAs( UnmanagedType.Interface), In] GraphicalInterface.IPCBGraphicalViewInterface argGraphicalInterface);

		void BreakAllUnions ([MarshalAs( UnmanagedType.I1)] bool argIsSilent);

		int GenerateUnionID (	RT_PCB.TUnionTypeID argUnionTypeID,
								[MarshalAs( UnmanagedType.I1)] bool argCreateName);

		void EnumAllObjectsInUnion ( int argUnionID,
								[MarshalAs( UnmanagedType.Interface), In] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argPrimCallBack);

		void GetAllObjectsInUnion (	int argUnionID,
								[MarshalAs( UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argUnionList);

		RT_PCB.TUnionTypeID GetUnionType( int argUnionID);

		[return: MarshalAs( UnmanagedType.Interface)]
		StdTypesArray_intf.IDynIntegerArray GetAllUnionIndexes();

		[return: MarshalAs( UnmanagedType.I1)]
		bool HasAnyObjectInUnion( int argUnionID);

		[return: MarshalAs( UnmanagedType.I1)]
		bool IsObjectInUnion (	[MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive,
								[MarshalAs( UnmanagedType.BStr), In] string argUnionName);

		[return: MarshalAs( UnmanagedType.Interface)]
		DynUnionRecArray_intf.IDynUnionRecArray GetActualUnionNames();

		void RemoveUnionIfEmpty( int argUnionID);

		void UpdateUnionType (	int argUnionID,
								RT_PCB.TUnionTypeID argUnionTypeID,
								[MarshalAs( UnmanagedType.I1)] bool argRecreateName);

		void UpdateUnionNameAfterLoad();

		int Unions_Count();

		/// <summary>
		/// Takes a position, not a union ID, so the two int values accepted by GetByIndex and
		/// GetByUnionID must not be swapped.
		/// </summary>
		[return: MarshalAs( UnmanagedType.Interface)]
		RT_PCB.IPCB_Union GetByIndex( int argIndex);

		[return: MarshalAs( UnmanagedType.Interface)]
		RT_PCB.IPCB_Union GetByUnionID( int argUnionID);

		[return: MarshalAs( UnmanagedType.Interface)]
		RT_PCB.IPCB_UnionList GetAllUnions();

		[return: MarshalAs( UnmanagedType.I1)]
		bool IsMarkedAsRigid ( int argUnionID);

		[return: MarshalAs( UnmanagedType.I1)]
		bool IsRigid ( int argUnionID);

		[return: MarshalAs( UnmanagedType.I1)]
		bool IsSelected ( int argUnionID);

		[return: MarshalAs( UnmanagedType.I1)]
		bool IsSimpleUnion ( int argUnionID);

		int GetHighestUnionID ( RT_PCB.TUnionTypeID argUnionTypeID);

		[return: MarshalAs( UnmanagedType.Interface)]
		PCB.UnionManager_intf.IUnionNamesImplementation GetFeatures();

		[return: MarshalAs( UnmanagedType.Interface)]
		object GetAllRelations();

		/// <summary>
		/// The option set is passed by value and marked In, so changes made by the callee are not
		/// seen by the caller.
		/// </summary>
		void GetAllObjectsRelatedTo ( int argUnionID,
			[MarshalAs( UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argObjectList,
			[In] UnionManagerDefs.TEnumUnionContentOptionSet argOptions);

		[return: MarshalAs( UnmanagedType.Interface)]
		StdTypesArray_intf.IDynIntegerArray GetAllUnionIDsRelatedTo ( int argUnionID, [MarshalAs( UnmanagedType.I1)] bool argFromRigidRoot);

		/// <summary>
		/// The one-byte flag selects between the two results the name offers.
		/// </summary>
		int GetRootOrCurrentUnionID ( int argUnionID, [MarshalAs( UnmanagedType.I1)] bool argRigidRoot);

		void SetRelation ( int argParentID, int argChildID);

		void RegisterUnionPrimitive( [MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void UnRegisterUnionPrimitive ( [MarshalAs( UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
	}
}

namespace UnionRecEnumerator_intf
{
	/// <summary>
	/// Like the manager interface, this IUnknown layout fixes GetCurrent before MoveNext in the
	/// slots that follow the inherited IEnumeratorWrapper members.
	/// </summary>
	[ComVisible(true), Guid("05AFBCEA-EFAA-4DFE-BB2E-C88E07F2B075"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUnionRecEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<PCB.UnionManager.TUnionRec>
	{
		PCB.UnionManager.TUnionRec GetCurrent();

		/// <summary>
		/// The result crosses as a one-byte bool, matching the other flags in this file.
		/// </summary>
		[return: MarshalAs( UnmanagedType.I1)]
		bool MoveNext();
	}
}
