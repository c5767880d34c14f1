/*
 * Declares the COM interface through which code on either side of the managed/native boundary
 * reaches a PCB primitive's implementation object. It covers wrapper pointers, saved and restored
 * state, mask and layer settings, one-bit flags, geometry queries, registration callbacks and
 * parameter import and export. The interface is IUnknown-based, so native callers bind to each
 * member by its vtable slot in declaration order, not by name. Every crossing is marshaled
 * explicitly: booleans as single bytes, text as BSTR, objects as interface pointers and native
 * handles as raw IntPtr values. None of this marshaling applies when managed code calls a managed
 * implementation, because that call goes straight through without conversion.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using static Dlversioning_intf.DateTimeSupport;
using RT_Melnotro;
using RT_Persistence;
using RT_PCB;
using RT_PCB_Library;
using RT_ParameterList;
using StringEnumeration_Intf;
using RT_Database;
using RT_Generated_IEEE;
using BaseImplementation_Intf;
using Client_Intf;
using Apterture_intf;
using AdditionalPrimitive3DInformation_intf;
using Arc_intf;
using BaseSocket_intf;
using Built_Ins;
using Comp_Body_intf;
using Comp_Params_intf;
using Comp_Track_intf;
using Datalib0_intf;
using DataLib_AdvRules_intf;
using DataLib_Blind_via_intf;
using DataLib_Buried_via_intf;
using DataLib_Classes_intf;
using DataLib_DRC_Creator;
using DataLib_Dimensions_intf;
using DataLib_Fill_intf;
using DataLib_Images_intf;
using DataLib_LibComp_intf;
using DataLib_Pad_intf;
using DataLib_Poly_intf;
using DataLib_Query_intf;
using DataLib_ReglesLoop;
using DataLib_Room_intf;
using DataLib_Rule_intf;
using DataLib_Stem_intf;
using DataLib_Text_intf;
using DataLib_Track_intf;
using DataLib_Via_intf;
using Document_intf;
using DRC_Creator_Intf;
using DRCViol_intf;
using DxpClasses;
using DxpInterfaces;
using EDIF_Define_intf;
using EDIF_Parser_intf;
using EffectivePPSplitPlane_intf;
using EmbeddedImpl_intf;
using Embedobj_intf;
using Emfc_intf;
using Fitems_intf;
using Graphical_intf;
using Hole_intf;
using IConnection_intf;
using IPin_intf;
using ITerm_intf;
using Lib_autoupd_intf;
using Netlist_Interfaces;
using Objs_intf;
using PadViaLibAssoc_Intf;
using Part_User_Intf;
using Pcb_schematiclink_intf;
using Port_Intf;
using Prim_NetBased_intf;
using Record_intf;
using SCH_Intf;
using Into_FpgaStuff_intf;
using Sch_greyed_out_context_intf;
using Simulation_intf;
using SpicePrim_intf;
using Symbol_intf;
using System_intf;
using TextRta_intf;
using Text_intf;
using TypeLib;
using Uniondrc_intf;
using Unionpr_intf;
using Wire_intf;
using Melnotro.Pcb.DataModel.Net.Common;

#pragma warning disable IDE1006

namespace Embedobj_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid is the interface ID that native code
    /// asks for, so changing it breaks every native lookup. InterfaceIsIUnknown gives no IDispatch,
    /// so late-bound callers cannot reach it. COM interop does not flatten interface inheritance:
    /// native code sees only the members declared here, in this order, after the three IUnknown
    /// slots. Inserting, removing or reordering a member shifts every later slot and breaks binary
    /// compatibility. No member carries PreserveSig, so each one returns an HRESULT natively, and a
    /// failure code surfaces as a managed exception.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f419fb9d-89ff-5e1a-be66-6f9ddca43d6a")]
    public interface IEmbeddedImplementation : Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        #region  GetOrCreateNativeWrapper
        /// <summary>
        /// The returned pointer passes through the marshaler untouched: it is neither
        /// reference-counted nor freed, so its lifetime rests wholly on the implementing side. The
        /// only member here that mentions destroying it is DoDispose, through its flag. A zero
        /// IntPtr can cross like any other value.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        #endregion

        #region  SetNativeWrapper
        /// <summary>
        /// The pointer is a plain value copy, so handing it over does not keep the native object
        /// alive; whoever passes it must keep it valid for as long as the implementation may use
        /// it.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        #endregion

        #region  GetOrCreateManagedWrapper
        /// <summary>
        /// The return crosses as an interface pointer, so a managed object arrives through a COM
        /// callable wrapper and a native one through a runtime callable wrapper. Because the static
        /// type is Object, callers must cast to the interface they need, and the cast fails with
        /// InvalidCastException when the object does not support it. Under the default HRESULT
        /// signature this value actually travels back through a hidden trailing out parameter.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        #endregion

        #region  SetManagedWrapper
        /// <summary>
        /// With [In] and Interface marshaling, the callee receives a borrowed COM reference for the
        /// duration of the call, and a null argument arrives as a null pointer. Whether the
        /// implementation keeps that reference afterwards is up to it.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)]Object argValue);
        #endregion

        #region DoDispose
        /// <summary>
        /// The flag crosses as one byte (I1), not as the two-byte VARIANT_BOOL that COM interface
        /// methods use by default, so a native implementation must declare it as a single-byte
        /// type. Zero means false and any nonzero byte means true. Every I1 boolean in this
        /// interface follows the same rule.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
        #endregion

        #region  Property helpers
        #region  GetProperty_LastState
        /// <summary>
        /// The return type is the same one that Replicate returns and CopyTo accepts, so a value
        /// taken from any of them can be passed to CopyTo. A null interface pointer comes back as
        /// null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        #endregion
        #region  GetProperty_vQuadTreeNode
        /// <summary>
        /// This raw native pointer is paired with the setter below. The marshaler manages no
        /// lifetime here, so storing a pointer does not keep the node it points to alive.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        #endregion
        #region  SetProperty_vQuadTreeNode
        /// <summary>
        /// [In] on a by-value IntPtr changes nothing on the wire; the value is copied either way.
        /// </summary>
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        #endregion
        #region Replicate
        /// <summary>
        /// The result is an interface reference owned by the caller's wrapper. When the
        /// implementation is native, the underlying COM reference is released when that wrapper is
        /// collected or released explicitly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        #endregion
        #region CopyTo
        /// <summary>
        /// argP and the copy mode are both inputs. argP is borrowed only for the call. Nothing is
        /// returned, so a copy that fails can reach the caller only as an exception raised from the
        /// failure HRESULT.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        #endregion
        #region PushSelfOnly
        /// <summary>
        /// PushSelfOnly, PopState and ClearLastState take no arguments and return nothing, so a
        /// failure in them reaches the caller only as an exception.
        /// </summary>
        void PushSelfOnly();
        #endregion
        #region PushState
        /// <summary>
        /// PushState takes the same copy-mode type as Replicate and CopyTo.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        #endregion
        #region PopState
        void PopState();
        #endregion
        #region ClearLastState
        void ClearLastState();
        #endregion
        #region GetState_BoundingRectangle
        /// <summary>
        /// The four corners come back through ref parameters, which cross as pointers to 32-bit
        /// integers and are copied in and out. The caller must assign them before the call, and any
        /// value the callee does not write keeps whatever the caller put in.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region Get_BoundingRectangle
        /// <summary>
        /// This gives the rectangle as one value instead of four refs. It has its own slot,
        /// separate from the four-ref GetState_BoundingRectangle.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        #endregion
        #endregion

        #region EmbeddedObject Implementation

        #region InitAfterCreation
        /// <summary>
        /// The two InitAfterCreation overloads take two consecutive slots. COM has no overloading,
        /// so native code tells them apart only by slot. In an exported type library the second one
        /// gets a decorated name.
        /// </summary>
        void InitAfterCreation();
        #endregion
        #region InitAfterCreation_1
        /// <summary>
        /// argDMPrimitive uses the same interface type that GetProperty_DMPrimitive returns and
        /// that Init takes. A null argument arrives as a null pointer.
        /// </summary>
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        #endregion

        #region  Property helpers
        #region  GetInstance_OwnerBoard
        /// <summary>
        /// The owner board, pad owner, connected-primitive and shared-union-owner accessors all use
        /// the broad IPrimitiveImplementation type. The compiler therefore does not check what kind
        /// of primitive is handed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        #endregion
        #region  SetInstance_OwnerBoard
        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion

        #region  GetGuid
        /// <summary>
        /// System.Guid crosses as a 16-byte GUID structure by value, with no conversion on either
        /// side.
        /// </summary>
        System.Guid GetGuid();
        #endregion
        #region  SetGuid
        void SetGuid([In]System.Guid argGuid);
        #endregion
        #region  SetBitField1
        /// <summary>
        /// The three mask setters have different widths: 16, 8 and 16 bits. A wider value needs an
        /// explicit cast in C#, and in an unchecked context that cast drops the high bits; for
        /// example, (UInt16)0x10001 becomes 1.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        #endregion
        #region  SetBitField2
        void SetBitField2(Byte argMask);
        #endregion
        #region  SetBitField3
        void SetBitField3(UInt16 argMask);
        #endregion
        #region  GetProperty_InSelectionMemory
        /// <summary>
        /// The memory index is a signed 32-bit value. Nothing in the signature limits its range, so
        /// negative or large indexes reach the implementation unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        #endregion
        #region  SetProperty_InSelectionMemory
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);
        #endregion
        #region  GetProperty_IsPreRoute
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        #endregion
        #region  SetProperty_IsPreRoute
        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetProperty_DanglingEnd1
        /// <summary>
        /// The getters for both dangling ends are declared before both setters, which breaks the
        /// getter/setter pairing used elsewhere. Declaration order is slot order, so this order
        /// must be kept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        #endregion
        #region  GetProperty_DanglingEnd2
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        #endregion
        #region  SetProperty_DanglingEnd1
        void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_DanglingEnd2
        void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetProperty_ForceHollowDashedDraw
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        #endregion
        #region  SetProperty_ForceHollowDashedDraw
        void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetProperty_ForceHollowHatchedDraw
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        #endregion
        #region  SetProperty_ForceHollowHatchedDraw
        void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetProperty_WasInBoard
        /// <summary>
        /// WasInBoard is read-only here; no setter is declared for it in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        #endregion
        #region  GetProperty_InBackground
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        #endregion
        #region  SetProperty_InBackground
        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_LayerKindMap
        /// <summary>
        /// The layer-kind map crosses as an interface pointer in both directions; a null map maps
        /// to null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        #endregion
        #region  SetState_LayerKindMap
        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        #endregion
        #region  GetBitField1
        /// <summary>
        /// The getter names are not uniform (GetBitField1 against GetState_BitField2 and
        /// GetState_BitField3), but their widths match the setters: 16, 8 and 16 bits.
        /// </summary>
        UInt16 GetBitField1();
        #endregion
        #region  GetState_BitField2
        Byte GetState_BitField2();
        #endregion
        #region  GetState_BitField3
        UInt16 GetState_BitField3();
        #endregion
        #region  GetState_IndexForSave
        /// <summary>
        /// The save index is a signed 32-bit value, while vIndex and vTag below are unsigned
        /// 16-bit. Copying one into the other needs a narrowing cast; unchecked, 70000 becomes
        /// 70000 − 65536 = 4464.
        /// </summary>
        Int32 GetState_IndexForSave();
        #endregion
        #region  GetState_InDRCCheck
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        #endregion
        #region  GetState_LocalUniqueID
        /// <summary>
        /// Three identifier-like values are declared here in different forms: this UInt32, the BSTR
        /// from GetProperty_UniqueID and the Guid from GetGuid. Each has its own slot, and nothing
        /// in the interface ties them together.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        #endregion
        #region  GetState_vIndex
        UInt16 GetState_vIndex();
        #endregion
        #region  GetState_vTag
        UInt16 GetState_vTag();
        #endregion
        #region  SetState_IndexForSave
        void SetState_IndexForSave([In]Int32 argValue);
        #endregion
        #region  SetState_vIndex
        void SetState_vIndex([In]ushort argValue);
        #endregion
        #region  SetState_vTag
        void SetState_vTag([In]ushort argValue);
        #endregion
        #region  SetState_InDRCCheck
        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_PasteMaskExpansionModeDirect
        /// <summary>
        /// The paste and solder mask accessors come in two sets, one with the Direct suffix and one
        /// without. Each set has its own getter and setter slots, and the interface itself states
        /// no link between the two sets.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        #endregion
        #region  SetState_PasteMaskExpansionModeDirect
        void SetState_PasteMaskExpansionModeDirect([In]TMaskExpansionMode argValue);
        #endregion
        #region  GetState_PasteMaskManualExpansionDirect
        /// <summary>
        /// Manual expansions are signed 32-bit integers, so negative values can be represented and
        /// pass through unchanged.
        /// </summary>
        Int32 GetState_PasteMaskManualExpansionDirect();
        #endregion
        #region  SetState_PasteMaskManualExpansionDirect
        void SetState_PasteMaskManualExpansionDirect([In]Int32 argValue);
        #endregion
        #region  GetState_SolderMaskExpansionModeDirect
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        #endregion
        #region  SetState_SolderMaskExpansionModeDirect
        void SetState_SolderMaskExpansionModeDirect([In]TMaskExpansionMode argValue);
        #endregion
        #region  GetState_SolderMaskManualExpansionDirect
        Int32 GetState_SolderMaskManualExpansionDirect();
        #endregion
        #region  SetState_SolderMaskManualExpansionDirect
        void SetState_SolderMaskManualExpansionDirect([In]Int32 argValue);
        #endregion
        #region  GetProperty_DMPrimitive
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        #endregion
        #region  GetState_PasteMaskExpansion
        /// <summary>
        /// The setters in this block, starting at SetState_PasteMaskExpansion, omit [In]. By-value
        /// parameters are input-only by default, so this makes no difference on the wire.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();
        #endregion
        #region  GetState_PasteMaskManualExpansion
        Int32 GetState_PasteMaskManualExpansion();
        #endregion
        #region  GetState_PasteMaskExpansionMode
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        #endregion
        #region  GetState_SolderMaskExpansion
        Int32 GetState_SolderMaskExpansion();
        #endregion
        #region  GetState_SolderMaskManualExpansion
        Int32 GetState_SolderMaskManualExpansion();
        #endregion
        #region  GetState_SolderMaskExpansionMode
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        #endregion
        #region  SetState_PasteMaskExpansion
        void SetState_PasteMaskExpansion(Int32 argValue);
        #endregion
        #region  SetState_PasteMaskManualExpansion
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        #endregion
        #region  SetState_PasteMaskExpansionMode
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        #endregion
        #region  SetState_SolderMaskExpansion
        void SetState_SolderMaskExpansion(Int32 argValue);
        #endregion
        #region  SetState_SolderMaskManualExpansion
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        #endregion
        #region  SetState_SolderMaskExpansionMode
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        #endregion
        #region  GetProperty_Enabled
        /// <summary>
        /// Seven enable getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate and
        /// vDimension) are followed by seven setters in the same order. Each one is a separate
        /// slot, and the interface states no relation among them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        #endregion
        #region  GetProperty_Enabled_Direct
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        #endregion
        #region  GetProperty_Enabled_vNet
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        #endregion
        #region  GetProperty_Enabled_vPolygon
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        #endregion
        #region  GetProperty_Enabled_vComponent
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        #endregion
        #region  GetProperty_Enabled_vCoordinate
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        #endregion
        #region  GetProperty_Enabled_vDimension
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        #endregion
        #region  SetProperty_Enabled
        void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_Enabled_Direct
        void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_Enabled_vNet
        void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_Enabled_vPolygon
        void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_Enabled_vComponent
        void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_Enabled_vCoordinate
        void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  SetProperty_Enabled_vDimension
        void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  Get_DynamicDraw
        /// <summary>
        /// Dynamic-draw and draw-as-preview flags are plain one-byte getter/setter pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        #endregion
        #region  Set_DynamicDraw
        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetProperty_UniqueID
        /// <summary>
        /// The returned BSTR is converted to a managed string and then freed by the marshaler. A
        /// native implementation must therefore allocate it with SysAllocString and hand over
        /// ownership. A null BSTR comes back as null, not as an empty string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        #endregion
        #region  SetProperty_UniqueID
        /// <summary>
        /// The marshaler allocates a BSTR for the duration of the call and frees it afterwards, so
        /// an implementation that keeps the text must copy it. Passing null sends a null BSTR.
        /// </summary>
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion
        #region  Get_DrawAsPreview
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        #endregion
        #region  Set_DrawAsPreview
        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_PropagationDelay
        /// <summary>
        /// A double crosses unchanged; the marshaler does not filter NaN or infinity.
        /// </summary>
        double GetState_PropagationDelay();
        #endregion
        #region  SetState_PropagationDelay
        void SetState_PropagationDelay([In]double argValue);
        #endregion
        #region  GetState_IsEmbeddedComponentCavity
        /// <summary>
        /// This cavity flag is read-only here; no setter is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        #endregion
        #region  GetState_PadOwner
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        #endregion
        #region  SetState_PadOwner
        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  GetInstance_ObjectID
        /// <summary>
        /// GetState_ObjectIdUseOwner, further down, returns the same RT_PCB.TObjectId type from its
        /// own slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        #endregion
        #region  GetQueuedForRedraw
        /// <summary>
        /// The setter's flag has no [In], which is the default for a by-value argument, so it
        /// crosses exactly as the other one-byte booleans do.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        #endregion
        #region  SetQueuedForRedraw
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetInstance_Layer
        /// <summary>
        /// The layer is passed by value in both directions; the getter and setter are separate
        /// slots.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        #endregion
        #region  SetInstance_Layer
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        #endregion
        #region  GetIsModified
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        #endregion
        #region  GetDRCErrorColor
        /// <summary>
        /// Only the width is fixed here: a raw unsigned 32-bit value, with no layout defined by the
        /// interface.
        /// </summary>
        uint GetDRCErrorColor();
        #endregion
        #region  GetDRCState
        RT_PCB.TDRCState GetDRCState();
        #endregion
        #region  GetState_PasteMaskEnabled
        /// <summary>
        /// Each paste mask enable and percent setting is a getter/setter pair. The flags are single
        /// bytes and the percentages are doubles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        #endregion
        #region  SetState_PasteMaskEnabled
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_PasteMaskManualEnabled
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        #endregion
        #region  SetState_PasteMaskManualEnabled
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_PasteMaskUsePercent
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        #endregion
        #region  SetState_PasteMaskUsePercent
        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_PasteMaskPercent
        /// <summary>
        /// Percentages are doubles while expansions are Int32.
        /// GetState_MaskExpansionFromPercentageOnLayer and
        /// GetState_MaskPercentageFromExpansionOnLayer take exactly these two forms as input and
        /// output, per layer.
        /// </summary>
        double GetState_PasteMaskPercent();
        #endregion
        #region  SetState_PasteMaskPercent
        void SetState_PasteMaskPercent([In]double argValue);
        #endregion
        #region  GetState_PasteMaskManualUsePercent
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        #endregion
        #region  SetState_PasteMaskManualUsePercent
        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetState_PasteMaskManualPercent
        double GetState_PasteMaskManualPercent();
        #endregion
        #region  SetState_PasteMaskManualPercent
        void SetState_PasteMaskManualPercent([In]double argValue);
        #endregion
        #region  GetOperState_IsModifying
        /// <summary>
        /// The modifying flag crosses as a single byte like every other boolean here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        #endregion
        #region  SetOperState_IsModifying
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
        #region  GetOperState_SelectionMemoryFlags
        /// <summary>
        /// The selection-memory flags are one unsigned byte, so values above 255 cannot be passed
        /// without a narrowing cast.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        #endregion
        #region  SetOperState_SelectionMemoryFlags
        void SetOperState_SelectionMemoryFlags(byte argValue);
        #endregion
        #region  GetOperState_BackConnectedPrim
        /// <summary>
        /// The back and forward connected-primitive accessors each have a getter and a setter using
        /// the broad primitive interface. A null crosses as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        #endregion
        #region  SetOperState_BackConnectedPrim
        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  GetOperState_ForwardConnectedPrim
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        #endregion
        #region  SetOperState_ForwardConnectedPrim
        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  GetOperState_ConnectiveNode
        /// <summary>
        /// The connective node is a raw pointer with no lifetime management by the marshaler;
        /// storing it here keeps nothing alive.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        #endregion
        #region  SetOperState_ConnectiveNode
        void SetOperState_ConnectiveNode(IntPtr argValue);
        #endregion
        #region  GetOperState_PreviewColor
        /// <summary>
        /// The preview color and opacity use the same types as the argColor and argOpacity
        /// parameters of SetState_Preview: UInt32 and float.
        /// </summary>
        UInt32 GetOperState_PreviewColor();
        #endregion
        #region  SetOperState_PreviewColor
        void SetOperState_PreviewColor(UInt32 argValue);
        #endregion
        #region  GetOperState_PreviewOpacity
        float GetOperState_PreviewOpacity();
        #endregion
        #region  SetOperState_PreviewOpacity
        void SetOperState_PreviewOpacity(float argValue);
        #endregion
        #region  GetOperState_vPolygon
        /// <summary>
        /// The polygon, component, coordinate, dimension, library-component and net accessors use
        /// IGroupImplementation instead of IPrimitiveImplementation. The compiler therefore keeps
        /// group objects and single primitives apart in these slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        #endregion
        #region  SetOperState_vPolygon
        void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        #endregion
        #region  GetOperState_vComponent
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        #endregion
        #region  SetOperState_vComponent
        void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        #endregion
        #region  GetOperState_vCoordinate
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        #endregion
        #region  SetOperState_vCoordinate
        void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        #endregion
        #region  GetOperState_vDimension
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        #endregion
        #region  SetOperState_vDimension
        void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        #endregion
        #region  GetOperState_vLibComponent
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        #endregion
        #region  SetOperState_vLibComponent
        void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        #endregion
        #region  GetOperState_FFPGAPin
        /// <summary>
        /// This is another raw pointer round-trip; the marshaler neither counts nor frees it.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();
        #endregion
        #region  SetOperState_FFPGAPin
        void SetOperState_FFPGAPin(IntPtr argValue);
        #endregion
        #region  GetOperState_SubPolyIndex
        /// <summary>
        /// The sub-polygon index is a signed 32-bit value with no range fixed by the signature.
        /// </summary>
        Int32 GetOperState_SubPolyIndex();
        #endregion
        #region  SetOperState_SubPolyIndex
        void SetOperState_SubPolyIndex(Int32 argValue);
        #endregion
        #region  GetOperState_DeletionTimestamp
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. Unchecked C#
        /// arithmetic on them wraps, so 4294967295u + 1 gives 0. The creation timestamp's slots are
        /// declared further down, after the union index.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        #endregion
        #region  SetOperState_DeletionTimestamp
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        #endregion
        #region  GetOperState_TouchTimestamp
        UInt32 GetOperState_TouchTimestamp();
        #endregion
        #region  SetOperState_TouchTimestamp
        void SetOperState_TouchTimestamp(UInt32 argValue);
        #endregion
        #region  GetOperState_Violations
        /// <summary>
        /// The violations container crosses as an interface pointer in both directions; a null
        /// container maps to null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        #endregion
        #region  SetOperState_Violations
        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        #endregion
        #region  GetOperState_vSharedUnion
        /// <summary>
        /// The shared union and its owner each have a getter and a setter. The union uses an RT_PCB
        /// interface, while the owner uses the primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        #endregion
        #region  SetOperState_vSharedUnion
        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        #endregion
        #region  GetOperState_SharedUnionOwner
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        #endregion
        #region  SetOperState_SharedUnionOwner
        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  GetProperty_VNext
        /// <summary>
        /// Three link getters come before their three setters, with GetProperty_3DData between
        /// them. 3DData has no setter in this interface, and the slot order must stay as written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        #endregion
        #region  GetProperty_VPrev
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        #endregion
        #region  GetProperty_VTail
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        #endregion
        #region  GetProperty_3DData
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        #endregion
        #region  SetProperty_VNext
        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  SetProperty_VPrev
        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  SetProperty_VTail
        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
        #region  GetOperState_vNet
        /// <summary>
        /// The net group accessors are declared here, apart from the other group accessors above.
        /// That placement is part of the slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        #endregion
        #region  SetOperState_vNet
        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        #endregion
        #region  GetOperState_UnionIndex
        /// <summary>
        /// The union index is a signed 32-bit value, exchanged unchanged in both directions.
        /// </summary>
        Int32 GetOperState_UnionIndex();
        #endregion
        #region  SetOperState_UnionIndex
        void SetOperState_UnionIndex(Int32 argValue);
        #endregion
        #region  GetOperState_CreationTimestamp
        UInt32 GetOperState_CreationTimestamp();
        #endregion
        #region  SetOperState_CreationTimestamp
        void SetOperState_CreationTimestamp(UInt32 argValue);
        #endregion
        #region  GetProperty_KeepoutRestrictions
        /// <summary>
        /// The keepout restrictions are read and written as one set value by value.
        /// Get_KeepoutEnabled, below, reports a separate one-byte flag.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        #endregion
        #region  SetProperty_KeepoutRestrictions
        void SetProperty_KeepoutRestrictions([In]TKeepoutRestrictionsSet argValue);
        #endregion
        #region  Get_KeepoutEnabled
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        #endregion
        #endregion
        #region  ExpressionResults_Set
        /// <summary>
        /// The expression index is a signed 32-bit value; nothing in the signature limits its
        /// range.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        #endregion
        #region  ExpressionResults_Get
        /// <summary>
        /// Get returns two separate booleans: its own one-byte return and the one-byte out value
        /// written through a pointer. The signature does not say which one to trust when they
        /// differ. C# treats argExpressionResult as assigned after the call whatever the callee
        /// did.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        #endregion
        #region  ExpressionResults_Clear
        /// <summary>
        /// Clear returns a one-byte flag of its own and takes no index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        #endregion
        #region  SwapLayerPairsForCustomMaskLayers
        void SwapLayerPairsForCustomMaskLayers();
        #endregion
        #region  Export_ToParameters_CustomPadShape
        /// <summary>
        /// Both custom pad-shape calls take the parameter list as an [In] interface pointer. [In]
        /// fixes only the pointer's direction, so the callee can still read from the list or write
        /// into it.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Import_FromParameters_CustomPadShape
        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion

        #region Init
        /// <summary>
        /// Init takes the same data-model interface type as the second InitAfterCreation overload,
        /// in its own separate slot.
        /// </summary>
        void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        #endregion
        #region BeginModify
        /// <summary>
        /// BeginModify takes a push flag and CancelModify takes a pop flag, both single bytes.
        /// EndCancelModify combines a finish flag with a pop flag.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        #endregion
        #region EndModify
        /// <summary>
        /// The event data is a raw pointer that the marshaler neither reads nor frees. The caller
        /// keeps ownership and must keep the pointer valid for the whole call.
        /// </summary>
        void EndModify([In]IntPtr argEventData);
        #endregion
        #region CancelModify
        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        #endregion
        #region EndCancelModify
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        #endregion
        #region CheckBeginModify
        /// <summary>
        /// Each Check variant has the same parameter types in the same order as its plain
        /// counterpart. CheckEndOrCancelModify names its first flag argIsFinishModify rather than
        /// argDoFinishModify, but names do not matter on the wire; only order and type do.
        /// </summary>
        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        #endregion
        #region CheckCancelModify
        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        #endregion
        #region CheckEndOrCancelModify
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        #endregion
        #region CheckEndModify
        void CheckEndModify([In]IntPtr argEventData);
        #endregion
        #region  Replicate_IPrimitiveImplementation
        /// <summary>
        /// This second replicate takes the same copy-mode argument as Replicate but returns the
        /// primitive interface, from a slot of its own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        #endregion
        #region  GetState_ViewableObjectID
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        #endregion
        #region  SetState_Default
        /// <summary>
        /// SetState_Default takes no arguments and returns nothing, so it reports failure only
        /// through an exception.
        /// </summary>
        void SetState_Default();
        #endregion
        #region  GetState_Location
        /// <summary>
        /// The location can be read as one point or as two 32-bit coordinates, and written either
        /// way. Each accessor is its own slot.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        #endregion
        #region  Getstate_x
        Int32 Getstate_x();
        #endregion
        #region  Getstate_y
        Int32 Getstate_y();
        #endregion
        #region  SetState_Location
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        #endregion
        #region  Setstate_x
        void Setstate_x(Int32 argx);
        #endregion
        #region  Setstate_y
        void Setstate_y(Int32 argy);
        #endregion
        #region  GetState_StrictHitTest
        /// <summary>
        /// The hit coordinates go in by value and the result comes back as a single-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        #endregion
        #region  ViolationCount
        Int32 ViolationCount();
        #endregion
        #region  GetState_BoundingRectangle_ForJumping
        /// <summary>
        /// Six rectangle queries share the four-ref shape: GetState_BoundingRectangle, ForJumping,
        /// ForSelection, Children, ForPainting and WithSolderMask. Each takes caller-initialized
        /// variables that the callee may overwrite.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region  GetState_BoundingRectangleForSelection
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region  GetState_BoundingRectangleChildren
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region  GetState_BoundingRectangleForPainting
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region  GetState_BoundingRectangleWithSolderMask
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region  GetState_BoundingRectangle_OnLayer
        /// <summary>
        /// Unlike the other rectangle queries, this one also takes a layer and returns a one-byte
        /// flag. Any corner the callee does not write keeps the value the caller passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        #endregion
        #region  GetState_ObjectIDString
        /// <summary>
        /// The ID string follows the BSTR return rule: the marshaler frees the native string after
        /// copying it, and a null BSTR becomes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        #endregion
        #region  Import_FromUser
        /// <summary>
        /// argGraphicalInterface is typed as object but crosses as an interface pointer.
        /// Import_FromUser and Import_FromUser_Execute share this parameter and the TChangeScope
        /// return, while PreProcess and PostProcess take nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        #endregion
        #region  Import_FromUser_PreProcess
        void Import_FromUser_PreProcess();
        #endregion
        #region  Import_FromUser_Execute
        RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        #endregion
        #region  Import_FromUser_PostProcess
        void Import_FromUser_PostProcess();
        #endregion
        #region  IsHidden
        /// <summary>
        /// The IsHidden and IsFreePrimitive queries take no input and return single bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        #endregion
        #region  IsFreePrimitive
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        #endregion
        #region  RepositionInSpatialTree
        /// <summary>
        /// RepositionInSpatialTree takes no arguments and returns nothing, so any failure arrives
        /// as an exception.
        /// </summary>
        void RepositionInSpatialTree();
        #endregion
        #region  SetState_XSizeYSize
        /// <summary>
        /// Despite its Set prefix, this method takes no arguments and returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        #endregion
        #region  SetState_LayersUsed
        void SetState_LayersUsed();
        #endregion
        #region  IsRedundent
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        #endregion
        #region  On_RegisterWithPrimaryWarehouse
        /// <summary>
        /// The primary registration callbacks take no argument, while the spatial ones take the
        /// board as an interface pointer. Each register call has a cancel call with matching
        /// parameters.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        #endregion
        #region  On_CancelPrimaryWarehouseRegistration
        void On_CancelPrimaryWarehouseRegistration();
        #endregion
        #region  On_RegisterWithSpatialWarehouse
        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        #endregion
        #region  On_CancelSpatialWarehouseRegistration
        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        #endregion
        #region FillCoordinateCollection
        /// <summary>
        /// A ref on an interface pointer passes the address of the caller's reference, so the
        /// callee may replace the object. After the call, the caller's variable holds whatever the
        /// callee left there: the same collection, a different one or null. The one-byte return is
        /// separate from that.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #endregion
        #region FillCoordinateCollectionInRect
        /// <summary>
        /// This has the same ref collection rule as above. The rectangle is an [In] argument passed
        /// by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        #endregion
        #region  FillAnchorCoordinateCollection
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #endregion
        #region  FillAnchorCoordinateCollectionInRect
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        #endregion
        #region  FillCoordinateCollectionForHotspot
        /// <summary>
        /// The hotspot collection follows the same ref replacement rule as
        /// FillCoordinateCollection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #endregion
        #region  ClosestHotSpot
        /// <summary>
        /// The location goes in by value and the hotspot comes back through two refs. The caller's
        /// variables change only if the callee writes them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        #endregion
        #region ClosestAnchor_Coord
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        #endregion
        #region ClosestAnchor_Index
        /// <summary>
        /// ClosestAnchor_Index yields an Int32 index through a ref, and AnchorIndexToCoord takes an
        /// Int32 index and yields coordinates. The two chain by type: an index from one can be
        /// passed to the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        #endregion
        #region AnchorIndexToCoord
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
        #endregion
        #region  HighLight
        /// <summary>
        /// The highlight, invalidate and net connect or jumper show/hide calls take no arguments
        /// and return nothing.
        /// </summary>
        void HighLight();
        #endregion
        #region  ConnectivelyInValidate
        void ConnectivelyInValidate();
        #endregion
        #region  HideNetConnects
        void HideNetConnects();
        #endregion
        #region  ShowNetConnects
        void ShowNetConnects();
        #endregion
        #region  HideNetJumpers
        void HideNetJumpers();
        #endregion
        #region  ShowNetJumpers
        void ShowNetJumpers();
        #endregion
        #region  SetState_FromParameters
        /// <summary>
        /// Both parameter-driven calls take the list as an [In] interface pointer and return a
        /// one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  PrepareForParametricPlacement
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region FreeRotate
        /// <summary>
        /// FreeRotate takes two Int32 values by value and returns nothing.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);
        #endregion
        #region MoveByXY
        /// <summary>
        /// MoveByXY, FastMoveByXY and MoveToXY share the same (Int32, Int32) signature, so using
        /// one in place of another compiles silently. The types give no protection; only the name
        /// tells them apart.
        /// </summary>
        void MoveByXY(Int32 argx, Int32 argy);
        #endregion
        #region FastMoveByXY
        void FastMoveByXY(Int32 argx, Int32 argy);
        #endregion
        #region MoveToXY
        void MoveToXY(Int32 argx, Int32 argy);
        #endregion
        #region SetState_RotateBy
        /// <summary>
        /// The rotation angle is a double passed by value, as it is in SetState_RotateAroundXY.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        #endregion
        #region SetState_SwapToOtherSide
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror have identical signatures (an Int32 axis
        /// and a mirror operation), so the compiler cannot catch one being called for the other.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        #endregion
        #region SetState_Mirror
        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        #endregion
        #region SetState_SwapLayerPairs
        void SetState_SwapLayerPairs();
        #endregion
        #region SetState_RotateAroundXY
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, double argRotationAngle);
        #endregion
        #region GetState_DragTest
        /// <summary>
        /// The drag-test point goes in as two Int32 values and the answer comes back as a single
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
        #endregion
        #region  GetState_Identifier
        /// <summary>
        /// The identifier, descriptor, detail and handle strings all follow the BSTR return rule.
        /// GetState_ShortDescriptorString is declared after MaskIsDefinedOnLayer and ResetIndex,
        /// and that position is part of the slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        #endregion
        #region  GetState_DescriptorString
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        #endregion
        #region  GetState_DetailString
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        #endregion
        #region  GetState_Handle
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        #endregion
        #region  MaskIsDefinedOnLayer
        /// <summary>
        /// The layer is an [In] argument by value and the answer is a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        #endregion
        #region  ResetIndex
        void ResetIndex();
        #endregion
        #region  GetState_ShortDescriptorString
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        #endregion
        #region  Import_FromParameters
        /// <summary>
        /// Import and Export come as an unversioned pair and as pairs for versions 4, 6, 7 and 3,
        /// all taking the same parameter-list interface. Their slots run unversioned, 4, 6, 7, then
        /// RequiredParamterSpace, then 3, and that order must be kept.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Export_ToParameters
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Import_FromParameters_Version4
        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Export_ToParameters_Version4
        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Import_FromParameters_Version6
        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Export_ToParameters_Version6
        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Import_FromParameters_Version7
        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Export_ToParameters_Version7
        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  RequiredParamterSpace
        /// <summary>
        /// The required space is returned as a signed 32-bit count.
        /// </summary>
        Int32 RequiredParamterSpace();
        #endregion
        #region  Import_FromParameters_Version3
        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  Export_ToParameters_Version3
        /// <summary>
        /// Export_ToParameters_Version3 is the only export that returns a flag; the other exports
        /// return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion
        #region  ApplyPadTransformation
        /// <summary>
        /// ApplyPadTransformation returns a primitive interface reference owned by the caller's
        /// wrapper, and its argument is a single-byte flag. RevertPadTransformation takes and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        #endregion
        #region  RevertPadTransformation
        void RevertPadTransformation();
        #endregion
        #region  IsRoom
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        #endregion
        #region  GetState_ObjectIdUseOwner
        /// <summary>
        /// The owner-based object ID returns the same type as GetInstance_ObjectID, from its own
        /// slot. The locked query below returns a single byte.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        #endregion
        #region  GetState_LockedUseOwner
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        #endregion
        #region  MaskExpansion
        /// <summary>
        /// MaskExpansion returns a signed 32-bit expansion per layer, and HasMaskExpansion answers
        /// with a single byte for the same layer argument.
        /// </summary>
        Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        #endregion
        #region  HasMaskExpansion
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        #endregion
        #region NormalizeComponentRotation
        /// <summary>
        /// NormalizeComponentRotation and RemoveFromGraphicalView take no arguments and return
        /// nothing.
        /// </summary>
        void NormalizeComponentRotation();
        #endregion
        #region RemoveFromGraphicalView
        void RemoveFromGraphicalView();
        #endregion
        #region  HasPasteMaskExpansion
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        #endregion
        #region  HasSolderMaskExpansion
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        #endregion
        #region  GetTouchingTracksArcs
        /// <summary>
        /// The container is passed [In], which fixes only the direction of the pointer, so the
        /// callee can still add to the container it points to. Both flags cross as single bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        #endregion
        #region  GetTouchedPadVia
        /// <summary>
        /// The container goes in the same way, and the layer is a by-value argument.
        /// </summary>
        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        #endregion
        #endregion

        #region Contained_Object Implementation

        #region  Property helpers
        #region  SetState_Board
        /// <summary>
        /// SetState_Board takes the board as the broad primitive interface.
        /// </summary>
        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        #endregion
        #region  GetState_Calculated_RoutingMinWidth
        /// <summary>
        /// The Calculated getters are read-only; no setters for them appear in this interface.
        /// Widths, gaps, clearances and entries are Int32, while topology and connect style use
        /// RT_PCB types.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();
        #endregion
        #region  GetState_Calculated_Topology
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        #endregion
        #region  GetState_Calculated_RoutingViaWidth
        Int32 GetState_Calculated_RoutingViaWidth();
        #endregion
        #region  GetState_Calculated_ReliefConductorWidth
        Int32 GetState_Calculated_ReliefConductorWidth();
        #endregion
        #region  GetState_Calculated_ReliefEntries
        Int32 GetState_Calculated_ReliefEntries();
        #endregion
        #region  GetState_Calculated_ReliefAirGap
        Int32 GetState_Calculated_ReliefAirGap();
        #endregion
        #region  GetState_Calculated_PasteMaskExpansion
        Int32 GetState_Calculated_PasteMaskExpansion();
        #endregion
        #region  GetState_Calculated_PasteMaskEnabled
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        #endregion
        #region  GetState_Calculated_SolderMaskExpansion
        Int32 GetState_Calculated_SolderMaskExpansion();
        #endregion
        #region  GetState_Calculated_PowerPlaneClearance
        Int32 GetState_Calculated_PowerPlaneClearance();
        #endregion
        #region  GetState_Calculated_PowerPlaneReliefExpansion
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        #endregion
        #region  GetState_Calculated_PowerPlaneConnectStyle
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        #endregion
        #endregion
        #region  GetState_MaskExpansionFromPercentageOnLayer
        /// <summary>
        /// These two calls convert between the Int32 expansion and double percentage forms for one
        /// layer. Converting in one direction and back need not return the first value exactly,
        /// because the integer form cannot hold a fraction.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        #endregion
        #region  GetState_MaskPercentageFromExpansionOnLayer
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        #endregion

        #region
        #region  GetProperty_Selected
        /// <summary>
        /// From here on, most getter/setter pairs pass their value as argB, a one-byte boolean.
        /// SetSelectedBitField and SetProperty_Selected have identical signatures but separate
        /// slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        #endregion
        #region  SetProperty_Selected
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  SetSelectedBitField
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  DisplayOnHiddenLayers
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        #endregion
        #region  PrimUsed
        /// <summary>
        /// The prim-used flag is a plain one-byte getter/setter pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        #endregion
        #region  SetPrimUsed
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  DRCError
        /// <summary>
        /// The getter is DRCError, but its setter is named SetRealTimeDRCError. Both are one-byte,
        /// so the names are the only link between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        #endregion
        #region  SetRealTimeDRCError
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  MiscFlag1
        /// <summary>
        /// The three misc flags are independent one-byte pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        #endregion
        #region  SetMiscFlag1
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  MiscFlag2
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        #endregion
        #region  SetMiscFlag2
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  MiscFlag3
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        #endregion
        #region  SetMiscFlag3
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  EnableDraw
        /// <summary>
        /// The draw, move, user-routed and teardrop flags are independent one-byte getter/setter
        /// pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        #endregion
        #region  SetEnableDraw
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  Moveable
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        #endregion
        #region  SetMoveable
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  GetUserRouted
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        #endregion
        #region  SetUserRouted
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  TearDrop
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        #endregion
        #region  SetTearDrop
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsTenting
        /// <summary>
        /// Tenting has a general pair plus separate Top and Bottom pairs, each in its own slots.
        /// SwapTenting, further down, takes no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        #endregion
        #region  SetIsTenting
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsTenting_Top
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        #endregion
        #region  SetIsTenting_Top
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsTenting_Bottom
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        #endregion
        #region  SetIsTenting_Bottom
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsPasteEnabled_Top
        /// <summary>
        /// The paste-enabled Top and Bottom flags are one-byte pairs, separate from the paste mask
        /// enable accessors above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        #endregion
        #region  SetIsPasteEnabled_Top
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsPasteEnabled_Bottom
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        #endregion
        #region  SetIsPasteEnabled_Bottom
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsTestPoint_Top
        /// <summary>
        /// IsTestPoint and IsAssyTestPoint each have Top and Bottom pairs. SwapFabricationTestPoint
        /// and SwapAssemblyTestPoint, further down, take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        #endregion
        #region  SetIsTestPoint_Top
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsTestPoint_Bottom
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        #endregion
        #region  SetIsTestPoint_Bottom
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsAssyTestPoint_Top
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        #endregion
        #region  SetIsAssyTestPoint_Top
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsAssyTestPoint_Bottom
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        #endregion
        #region  SetIsAssyTestPoint_Bottom
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsGroup
        /// <summary>
        /// IsGroup has no setter in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        #endregion
        #region  IsKeepout
        /// <summary>
        /// Keepout has a one-byte pair. SetKeepoutIfPrimOnKeepOutLayer, further down, takes no
        /// argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        #endregion
        #region  SetIsKeepout
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsSmartUnion
        /// <summary>
        /// IsSmartUnion has no setter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        #endregion
        #region  AllowGlobalEdit
        /// <summary>
        /// The global-edit, polygon-outline and temp-locked flags are one-byte getter/setter pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        #endregion
        #region  SetAllowGlobalEdit
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  PolygonOutline
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        #endregion
        #region  SetPolygonOutline
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  TempLocked
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        #endregion
        #region  SetTempLocked
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InBoard
        /// <summary>
        /// Board, polygon, component, net, coordinate, dimension and polygon-unshelving membership
        /// each have a one-byte getter and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        #endregion
        #region  SetInBoard
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InPolygon
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        #endregion
        #region  SetInPolygon
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InComponent
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        #endregion
        #region  SetInComponent
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InNet
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        #endregion
        #region  SetInNet
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InCoordinate
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        #endregion
        #region  SetInCoordinate
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InDimension
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        #endregion
        #region  SetInDimension
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  InPolygonUnshelving
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        #endregion
        #region  SetInPolygonUnshelving
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion
        #region  IsElectricalPrim
        /// <summary>
        /// IsElectricalPrim is read-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        #endregion
        #region  IsSaveable
        /// <summary>
        /// The required file format version is passed by value and the answer comes back as a
        /// single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        #endregion
        #region  GetHighLightColor
        /// <summary>
        /// As with GetDRCErrorColor, only the width is fixed: an unsigned 32-bit value.
        /// </summary>
        uint GetHighLightColor();
        #endregion
        #region  GetLogicalNet
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the
        /// differential pair comes back as a primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        #endregion
        #region  GetLogicalComponent
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        #endregion
        #region  GetLogicalPolygon
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        #endregion
        #region  GetLogicalDifferentialPair
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        #endregion
        #region  GetBoardOriginX
        /// <summary>
        /// The board origin is returned as two separate Int32 coordinates.
        /// </summary>
        Int32 GetBoardOriginX();
        #endregion
        #region  GetBoardOriginY
        Int32 GetBoardOriginY();
        #endregion
        #region  DrawUsingViolationColor
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        #endregion
        #region  HandleNeeded
        /// <summary>
        /// HandleNeeded returns a single byte, while CreateHandle and DestroyHandle take and return
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        #endregion
        #region  CreateHandle
        void CreateHandle();
        #endregion
        #region  DestroyHandle
        void DestroyHandle();
        #endregion
        #region  ResetUniqueIds
        /// <summary>
        /// ResetUniqueIds and ResetGuids take no arguments.
        /// </summary>
        void ResetUniqueIds();
        #endregion
        #region  ResetGuids
        void ResetGuids();
        #endregion
        #region  SetState_Preview
        /// <summary>
        /// Eight arguments are passed by value in this order: a one-byte enable flag, a UInt32
        /// color, a float opacity, two Int32 values (argZ, argHeight) and three floats (argSX,
        /// argSY, argSZ). The adjacent Int32 pair and the three adjacent floats can be swapped
        /// without any compiler error.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);
        #endregion
        #region  GatherConnectedNets
        /// <summary>
        /// The net list is passed [In] as an interface pointer, and the callee can still add
        /// entries to the container it points to.
        /// </summary>
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        #endregion
        #region  SwapAssemblyTestPoint
        void SwapAssemblyTestPoint();
        #endregion
        #region  SwapFabricationTestPoint
        void SwapFabricationTestPoint();
        #endregion
        #region  SwapTenting
        void SwapTenting();
        #endregion
        #region  IsEqualTo
        /// <summary>
        /// The comparison takes another primitive as an interface pointer and returns a single
        /// byte. A null argument arrives as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        #endregion
        #region  HasOwnPropertiesDialog
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        #endregion
        #region  GetForbiddenLayers
        /// <summary>
        /// The forbidden layers come back as an RT_PCB layer-set interface, while the default
        /// placement layer comes back by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        #endregion
        #region  DefaultLayerForPlacement
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        #endregion
        #region  TryReplaceLayerByKind
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte flag and take the
        /// map before the board. TryReplaceLayerByLayer returns nothing and takes the board first,
        /// so arguments cannot simply be moved between these calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        #endregion
        #region  TryReplaceLayerByKindMap
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        #endregion
        #region  TryReplaceLayerByLayer
        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        #endregion
        #region  SwitchOnManualExpansionMode
        /// <summary>
        /// The layer is passed by value and nothing is returned.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        #endregion
        #region  DMGeometricPrimitive
        /// <summary>
        /// This returns a geometric data-model interface, distinct from the IPCBDM_Primitive type
        /// returned by GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        #endregion
        #region  InKeepoutRestriction
        /// <summary>
        /// This takes a fully qualified RT_PCB.TKeepoutRestrictionsSet, while the keepout property
        /// accessors above name the set type without qualification.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        #endregion
        #region  ApplyPadSpecificProperties
        /// <summary>
        /// The pad is passed as the broad primitive interface, so the compiler does not check that
        /// it is a pad.
        /// </summary>
        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        #endregion
        #region  IsSplitPlaneRegion
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        #endregion
        #region  SetKeepoutIfPrimOnKeepOutLayer
        void SetKeepoutIfPrimOnKeepOutLayer();
        #endregion
        #region  HelpObjectIDStrings
        /// <summary>
        /// This returns a BSTR under the same free-after-copy rule as the other strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();
        #endregion
        #region  IsData3DDefined
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        #endregion
        #region  NewSharedUnion
        /// <summary>
        /// NewSharedUnion takes nothing, and NeedsToProcessSharedUnion answers with a single byte.
        /// </summary>
        void NewSharedUnion();
        #endregion
        #region  NeedsToProcessSharedUnion
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        #endregion
        #region  ExpandPrimitive
        /// <summary>
        /// The procedure is passed as an interface pointer borrowed for the call.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        #endregion
        #region  HandleBeforeClear
        /// <summary>
        /// HandleBeforeClear and HandleClear take no arguments and are separate consecutive slots.
        /// </summary>
        void HandleBeforeClear();
        #endregion
        #region  HandleClear
        void HandleClear();
        #endregion
        #region  GetProperty_Description
        /// <summary>
        /// The description and name are BSTR getter/setter pairs and are the last slots in the
        /// interface. New members must be added after them so that every existing slot keeps its
        /// position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Description();
        #endregion
        #region  SetProperty_Description
        void SetProperty_Description([In][MarshalAs(UnmanagedType.BStr)] String argValue);
        #endregion
        #region  GetProperty_Name
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        #endregion
        #region  SetProperty_Name
        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] String argValue);
        #endregion
        #endregion
        #endregion
    }
}
