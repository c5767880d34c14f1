/*
 * Declares the COM-visible, IUnknown-based IBendingLineImplementation interface. It inherits four
 * other implementation interfaces and also restates methods in one flat list. COM interop does not
 * merge inherited methods into a derived IUnknown interface's vtable, so the restated members and
 * their order define the slots native code calls, starting with the five IBaseImplementation
 * members. The rest covers copying and state push and pop, bounding rectangles, data-model links,
 * anchor points, line conversion, and string export and import. It also covers properties such as
 * radius, angle, fold index, regions, lock and edit state, plus moving, mirroring and rotating.
 */
using Melnotro.Component.Api.WebSharing;
using Melnotro.Pcb.DataModel.Net.Common.Helpers;
using PCBDataModel.Interfaces.ClientMapper;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Text.Json.Serialization;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using System.Runtime.InteropServices.CustomMarshalers;
using TCoordRectWrapper=RT_PCB.TCoordRectWrapper;
using TCoordLine=RT_PCB.TCoordLine;
using TCoordPointWrapper=RT_PCB.TCoordPointWrapper;
using Melnotro.PCBDataModel;
using Melnotro.PCBDataModel.Aspects;
using Melnotro.PCBDataModel.Classes;
using Melnotro.PCBDataModel.FileFormats.Binary.IntegratedDataWriters;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Model;
using PCBDataModel.Interfaces.SplitLines;
using Melnotro.PCBDataModel.Modules;
using Melnotro.PCBDataModel.Server;
using Melnotro.PCBDataModel.Utilites;
using static Melnotro.Pcb.Common.BaseGeometry;
using Melnotro.Pcb.Common.ServerUtilities;
using Melnotro.Pcb.DataModel.Net.Common.Helpers.Marshalers;
using Melnotro.Dxp.Interfaces;
using Melnotro.Utilities;
using TMelnotroDomainMessageSourceData=PCBDataModel.Interfaces.TMelnotroDomainMessageSourceData;
using BendingLineObj_intf;
using BendingLineObj_intf;
using ContainedObject_intf;
using Datalib0_intf;
using Datalib0_intf;
using INotifyPropertyChangedRegistration_intf;
using IMechInfoFuncs_intf;
using IEnumerator = System.Collections.IEnumerator;

namespace BendingLineObj_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("a8f6c39e-60ad-5491-8616-e5188e2421a7")]
    public interface IBendingLineImplementation : SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// These are the same five members, in the same order, as IBaseImplementation, and they
        /// fill the first vtable slots; adding, removing or reordering any of them here shifts
        /// every later slot that native code calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is exchanged as a pointer-sized integer rather than an interface, so
        /// no reference counting happens as it crosses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly and PopState take no arguments, while PushState takes the same TCopyMode
        /// that Replicate and CopyTo take.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Returns the rectangle through four int references; because ref, unlike out, needs
        /// definite assignment, callers must initialise all four variables before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// The weak reference travels as a raw pointer-sized value, unlike GetProperty_PCBDMObject
        /// below, which returns a marshalled interface, so the marshaller does no AddRef or Release
        /// on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, IntPtr argIntf);
        /// <summary>
        /// argIntfPtr is an out parameter, so the callee writes it and the caller need not
        /// initialise it; the result crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInvalid();
        void SetProperty_IsInvalid([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetProperty_FromPoint();
        [return: MarshalAs(UnmanagedType.Interface)]
        SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetProperty_ToPoint();
        /// <summary>
        /// The four conversions come in pairs: ToAbsoluteCoordLine and FromAbsoluteCoordLine use
        /// TCoordLine, ToAbsoluteLine and FromAbsoluteLine use LineType, and every one takes the
        /// same anchor-point argument.
        /// </summary>
        TCoordLine ToAbsoluteCoordLine([In] RT_PCB.TCoordPointWrapper argAnchorPoint);
        LineType ToAbsoluteLine([In] RT_PCB.TCoordPointWrapper argAnchorPoint);
        void FromAbsoluteCoordLine([In] TCoordLine argLine, [In] RT_PCB.TCoordPointWrapper argAnchorPoint);
        void FromAbsoluteLine([In] LineType argLine, [In] RT_PCB.TCoordPointWrapper argAnchorPoint);
        /// <summary>
        /// The exported string returns as a BSTR, which under COM rules the native caller owns and
        /// must free with SysFreeString.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToString();
        void ImportFromString([In, MarshalAs(UnmanagedType.BStr)] string argSource);
        [return: MarshalAs(UnmanagedType.Interface)]
        SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetOppositePoint([In, MarshalAs(UnmanagedType.Interface)] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argPoint);
        /// <summary>
        /// argPoly is typed object and marshalled as an interface pointer, so any COM object can be
        /// passed there, unlike the typed arguments beside it.
        /// </summary>
        void Expand([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argParentPrimitive, [In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MovePoint([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argParentPrimitive, [In, MarshalAs(UnmanagedType.Interface)] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argPoint, [In, MarshalAs(UnmanagedType.Interface)] object argPoly, [In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        /// <summary>
        /// These two overloads share a name but get separate vtable slots in declaration order;
        /// managed callers choose one by argument type, either a primitive or a data-model bending
        /// line.
        /// </summary>
        void InitAfterCreation_IBendingLineImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoardRegion);
        void InitAfterCreation_IBendingLineImplementation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SplitLines.IPCBDM_BendingLine argDMBendingLine);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SplitLines.IPCBDM_BendingLine GetProperty_DMBendingLine();
        int GetProperty_Radius();
        void SetProperty_Radius([In] int argValue);
        double GetProperty_Angle();
        void SetProperty_Angle([In] double argValue);
        int GetProperty_FoldIndex();
        void SetProperty_FoldIndex([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_BoardRegion();
        /// <summary>
        /// Region names are read one at a time by index, with the count coming separately from
        /// GetProperty_RegionNamesCount, so a caller loops over that count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_RegionName([In] int argIndex);
        int GetProperty_RegionNamesCount();
        double GetProperty_Rotation();
        void SetProperty_Rotation([In] double argValue);
        int GetState_AffectedWidth();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Locked();
        void SetState_Locked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InEditState();
        void SetProperty_InEditState([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// From and to points can be read one at a time but are set only together, through
        /// SetState_FromToPoints.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_FromPoint();
        RT_PCB.TCoordPointWrapper GetState_ToPoint();
        void SetState_FromToPoints([In] RT_PCB.TCoordPointWrapper argFromPoint, [In] RT_PCB.TCoordPointWrapper argToPoint);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAffectRegion([In, MarshalAs(UnmanagedType.BStr)] string argRegionName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAffectRegionFullCheck([In, MarshalAs(UnmanagedType.BStr)] string argRegionName);
        /// <summary>
        /// AddRegion and RemoveRegion identify a region by name passed as a BSTR, the same form
        /// that IsAffectRegion and IsAffectRegionFullCheck take.
        /// </summary>
        void AddRegion([In, MarshalAs(UnmanagedType.BStr)] string argRegionName);
        void RemoveRegion([In, MarshalAs(UnmanagedType.BStr)] string argRegionName);
        /// <summary>
        /// MoveByXY takes integer deltas by value; SetState_Mirror takes argxis and a mirror
        /// operation, and SetState_RotateAroundXY takes a centre point plus a double angle.
        /// </summary>
        void MoveByXY(int argdX, int argdY);
        void SetState_Mirror(int argxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPointInBendingZone([In] int argx, [In] int argy);
    }
}
