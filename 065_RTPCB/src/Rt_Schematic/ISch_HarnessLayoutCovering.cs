/*
 * Declares the COM contract through which managed code drives a native harness layout covering
 * object. The contract covers its text and identity, container handling of child objects, drawing
 * and error state, geometry edits, and a list of covered items that can be bundles, component pin
 * ranges or connection points. Only signatures and marshaling are fixed here, so nothing in this
 * code enforces any pairing of calls, such as iterator create and destroy or BeginUpdate and
 * EndUpdate. Callers get these members through an interface pointer and bind them by slot
 * position.
 */
using System;
using EDSharedSchInterfaces_Dot_Net;
using System.Runtime.InteropServices;
using Dxe.Interfaces;
using rt_basic;
using RT_Workspace;
using RT_SchematicResources_Kernel;
using Basic;
using ek_voltages;
using DVPCBLibrary;
using rt_schematicresources;
using rt_sheet;
using System.Runtime.ConstrainedExecution;
using SchCommon;

namespace Rt_Schematic
{
    /// <summary>
    /// The Guid is the interface identity native code asks for through QueryInterface.
    /// InterfaceIsIUnknown gives no IDispatch, so there is no late binding by name, and each method
    /// is reached by its position in the vtable.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("47579069-C207-43F0-8A17-D2C573DB3486")]
    public interface ISch_HarnessLayoutCovering : ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// The runtime builds the vtable only from members declared in this interface, in
        /// declaration order, so members that also belong to the base interfaces are written out
        /// again here. Inserting, deleting or moving any member shifts every later slot and breaks
        /// binary compatibility with the native implementation.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TObjectId GetState_ObjectId();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();
        /// <summary>
        /// For BStr returns, the marshaler copies the native BSTR into a managed string and frees
        /// the native allocation. Callers therefore get an ordinary string and own nothing native.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();
        /// <summary>
        /// Children are passed as ISch_BasicContainer interface pointers, so any object exposing
        /// that interface can be added or removed. This declaration does not restrict which kinds
        /// are accepted.
        /// </summary>
        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();
        /// <summary>
        /// The iterator is passed by ref, so the callee can overwrite or clear the caller's
        /// variable. Pass the same variable that received the result of SchIterator_Create.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        void DeleteAll();
        void FreeAllContainedObjects();
        void SetState_Default(TUnitSystem argUnit);
        /// <summary>
        /// I1 marshals the bool as a single byte, where zero is false and any nonzero value is
        /// true. This differs from the four-byte default used when no MarshalAs is given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();
        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();
        /// <summary>
        /// TLocation is qualified with rt_basic so that type is the one used, whatever the other
        /// imported namespaces declare.
        /// </summary>
        rt_basic.TLocation GetState_Location();
        /// <summary>
        /// Colors cross the boundary as raw 32-bit unsigned values. No packing or conversion
        /// happens on this side.
        /// </summary>
        uint GetState_Color();
        uint GetState_AreaColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();
        Int32 GetState_OwnerPartId();
        Byte GetState_OwnerPartDisplayMode();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue();
        RT_Workspace.TErrorKind GetState_ErrorKind();
        uint GetState_ErrorColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();
        void SetState_Location(rt_basic.TLocation argLocation);
        void SetState_Color(uint argColor);
        void SetState_AreaColor(uint argColor);
        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_OwnerPartId(Int32 argValue);
        void SetState_OwnerPartDisplayMode(Byte argValue);
        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor(uint argValue);
        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);
        void MoveByXY(Int32 argX, Int32 argY);
        void MoveToXY(Int32 argX, Int32 argY);
        void Mirror(rt_basic.TLocation argxis);
        void SetState_xSizeySize();
        void GraphicallyInvalidate();
        Basic.TCoordRect BoundingRectangle();
        Basic.TCoordRect BoundingRectangle_Full();
        /// <summary>
        /// Unlike the other bool parameters, argtEnd is marshaled as UnmanagedType.Bool, a
        /// four-byte value. The native side reads four bytes here, not one.
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
        void ResetErrorFields();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();
        void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_BorderSize(TSize argValue);
        void SetState_Transparent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Thickness([In] Byte argValue);
        /// <summary>
        /// The Int32 index is passed through unchecked. Any range rule, such as staying below
        /// GetState_ItemsCount, is left to the implementation.
        /// </summary>
        void SetState_Item(Int32 argIndex, [In, MarshalAs(UnmanagedType.Interface)] ICoveredItem argItem);
        void SetState_Brush(THarnessBrush argValue);
        void SetState_ComponentKind(RT_Workspace.TComponentKind argValue);
        /// <summary>
        /// Physical distances travel as 64-bit integers. GetState_PhysicalLength below uses the
        /// same width.
        /// </summary>
        void SetState_PhysicalStartPointDistance([In] Int64 argValue);
        void SetState_PhysicalEndPointDistance([In] Int64 argValue);
        TSize GetState_BorderSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();
        Byte GetState_Thickness();
        Int32 GetState_ItemsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoveredItem GetState_Item(Int32 argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Designator GetState_SchDesignator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchComment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DesignatorLocked();
        THarnessBrush GetState_Brush();
        RT_Workspace.TComponentKind GetState_ComponentKind();
        Int64 GetState_PhysicalStartPointDistance();
        Int64 GetState_PhysicalEndPointDistance();
        Int64 GetState_PhysicalLength();
        /// <summary>
        /// Removal is by index here, while the Add methods below take the object to cover. Removing
        /// an item may shift the indexes of later items, depending on the implementation.
        /// </summary>
        void RemoveItem(Int32 argIndex);
        void RemoveAllItems();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoveredItem AddBundleItem([In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessBundle argBundle);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoveredItem AddComponentItem([In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessComponent argComponent, [In, MarshalAs(UnmanagedType.BStr)] string argFirstPin, [In, MarshalAs(UnmanagedType.BStr)] string argLastPin);
        [return: MarshalAs(UnmanagedType.Interface)]
        ICoveredItem AddConnectionPointItem([In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessLayoutConnectionPoint argConnectionPoint);
        /// <summary>
        /// These two members take and return nothing. Any batching between them, and any need to
        /// balance them, lives entirely in the implementation.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
        /// <summary>
        /// Besides the bundle, this takes a location. The implementation can use that point to
        /// decide where on the bundle to attach.
        /// </summary>
        void AttachToNewBundle([In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessBundle argBundle, rt_basic.TLocation argHitLocation);
    }
}
