/*
 * Declares small COM contracts for the engine, rule system and data model. They cover progress
 * reporting with a native callback and DRC progress limits, and an expression engine that checks
 * expression strings against a primitive and takes named function objects. A tracker hands back a
 * queue of primitive register and unregister changes. Other contracts cover wire loop, wirebond
 * and template geometry, and a clearance table keyed by pairs of clearance ids. Slot order follows
 * declaration order in each IUnknown interface, and each enum is byte-sized with First and Last
 * constants bounding it.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.Track;

namespace PCBEngine.Interfaces.Progress
{
    /// <summary>
    /// Through SetProgressCallback with UnmanagedType.FunctionPtr, native code gets a pointer to a
    /// runtime-generated thunk for this delegate. The managed delegate must stay referenced for as
    /// long as the callback can fire, because once it is garbage-collected the pointer no longer
    /// leads to valid code.
    /// </summary>
    public delegate void OnProgressStep(Int32 number);

    [ComVisible(true), Guid("60E061EA-8B7C-4680-934C-A1BC25CFB3E3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_Progress

    {
        void StartProgress();
        void StopProgress();
        void SetProgressCallback(

            [MarshalAs(UnmanagedType.FunctionPtr)]OnProgressStep argProgressCallback
            );
    }

    [ComVisible(true), Guid("F08B007E-74A2-4744-9D87-E990DFDFF827"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_DrcProgress
    {
        /// <summary>
        /// The address arrives as a raw IntPtr, so the marshaller neither copies nor pins anything.
        /// The memory behind it must stay valid and unmoved for as long as the other side may read
        /// or write through it.
        /// </summary>
        void SetExternalViolationsCount(IntPtr argViolationsCountPtr);
        void SetMaxViolationsCount(Int32 argMaxViolationsCount);
        void SetPrimsPerStep(Int32 argPrimsPerStep);
    }
}

namespace PCBRuleSystem.Interfaces.ExpressionEngine
{
    /// <summary>
    /// The byte base type keeps the value one byte wide at the boundary, with eReal as 0 and
    /// eString as 1. Reordering or inserting members changes the numbers the other side receives.
    /// </summary>
    public enum TParamType : byte
    {
        eReal, eString
    }
    /// <summary>
    /// First and Last name the lowest and highest members so code can loop over the whole enum
    /// inclusively. They must be moved to the new ends whenever a member is added.
    /// </summary>
    public static class TParamTypeConsts
    {
        public const TParamType First = TParamType.eReal;
        public const TParamType Last = TParamType.eString;
    }

    [ComVisible(true), Guid("C386557D-D856-4041-BD35-F69A6AD5DCF2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCB_ExpressionFunction
    {
        Int32 GetParametersCount();
        TParamType GetParametersType();
        TParamType GetReturnValueType();

        /// <summary>
        /// Results are four-byte floats, so they hold about seven significant digits. The string
        /// parameter here and the string result below have no MarshalAs, and in COM interface
        /// methods strings default to BSTR.
        /// </summary>
        float GetRealValue([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrimitive);
        float GetRealValue_String([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrimitive, [In] string argParam);
        string GetStringValue(

            [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrimitive
            );
    }


    /// <summary>
    /// There are three outcomes rather than a bool. A caller that tests only for eResultTrue treats
    /// eResultFail like false, and one that tests only for eResultFalse treats it as passing.
    /// </summary>
    public enum TCheckResult : byte
    {
        eResultFalse, eResultTrue, eResultFail
    }
    public static class TCheckResultConsts
    {
        public const TCheckResult First = TCheckResult.eResultFalse;
        public const TCheckResult Last = TCheckResult.eResultFail;
    }

    [ComVisible(true), Guid("EB8AFBF4-9BFD-4E13-BB3C-3B01E2027F95"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCB_ExpressionEngine
    {
        TCheckResult CheckExpression([In] string argExpression, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrimitive);
        /// <summary>
        /// Functions are handed over as IPCB_ExpressionFunction objects, each paired with a name
        /// string.
        /// </summary>
        void RegisterExpression([In] string argName, [In, MarshalAs(UnmanagedType.Interface)] IPCB_ExpressionFunction argFunction);
    }
}

namespace PCBDataModel.Interfaces.WarehouseTracker
{
    public enum TPCBDM_WarehouseChaneKind : byte
    {
        wckRegisterPrimitive, wckUnregisterPrimitive
    };

    public static class TPCBDM_WarehouseChaneKindConsts
    {
        public const TPCBDM_WarehouseChaneKind First = TPCBDM_WarehouseChaneKind.wckRegisterPrimitive;
        public const TPCBDM_WarehouseChaneKind Last = TPCBDM_WarehouseChaneKind.wckUnregisterPrimitive;
    };

    [ComVisible(true), Guid("1A7F4AE2-BF6B-4D39-81BC-EF6175DA1BC3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_WarehouseChange
    {
        TPCBDM_WarehouseChaneKind GetProperty_Kind();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_Primitive();
    }

    [ComVisible(true), Guid("91CBD48B-1821-46F1-A8AB-6372D664127A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_WarehouseChangeQueue
    {
        /// <summary>
        /// Count and Items together expose the queue as an indexed list of changes, each reporting
        /// its kind and the primitive it concerns.
        /// </summary>
        Int32 GetProperty_Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_WarehouseChange GetProperty_Items(

            Int32 argIndex
            );
    }

    [ComVisible(true), Guid("A22FF616-F06F-4771-AB56-61244DB31D6D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_WarehouseTracker
    {
        /// <summary>
        /// BeginTracking returns only a one-byte bool; the recorded changes come back solely from
        /// EndTracking as an IPCBDM_WarehouseChangeQueue.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BeginTracking();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_WarehouseChangeQueue EndTracking();
    }
}

namespace PCBDataModel.Interfaces.Wirebond
{
    [ComVisible(true), Guid("3942A3A3-DACC-447F-9FD2-2441C197F655"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_WireLoop : IPCBDM_Object
    {
        IntPtr UID();
        TWirebondStandard GetProperty_Standard();
        Int32 GetState_Count();
        /// <summary>
        /// The start height, end height and length are passed with each index rather than set on
        /// the loop, so one loop can be queried for wires of different dimensions.
        /// </summary>
        TCoordPoint GetState_Point(Int32 argStartHeight, Int32 argEndHeight, Int32 argLength, Int32 argIndex);

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_WireLoop argWireLoop);
    }

    [ComVisible(true), Guid("4042A3A3-DACC-447F-9FD2-2441C197F656"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_WireLoopJedec : IPCBDM_WireLoop
    {
        /// <summary>
        /// The five base members are repeated first so they keep the same leading slots as in
        /// IPCBDM_WireLoop. The runtime builds an IUnknown interface's vtable only from the members
        /// it declares itself, so without the repeats the Jedec members would start right after
        /// IUnknown.
        /// </summary>
        IntPtr UID();
        TWirebondStandard GetProperty_Standard();
        Int32 GetState_Count();

        TCoordPoint GetState_Point(Int32 argStartHeight, Int32 argEndHeight, Int32 argLength, Int32 argIndex);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_WireLoop argWireLoop);


        double GetProperty_StartAngle();
        void SetProperty_StartAngle(Double argAngleA);
        double GetProperty_EndAngle();
        void SetProperty_EndAngle(Double argAngleB);
        Int32 GetProperty_Height();
        void SetProperty_Height(Int32 argHeight);
    }

    [ComVisible(true), Guid("E5E59C35-151A-49DE-9F80-0C43F8D27197"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_Wirebond : IPCBDM_Track
    {
        IntPtr UID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseForStub();
        void SetProperty_UseForStub([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        Int32 GetProperty_X1();
        void SetProperty_X1([In] Int32 argValue);
        Int32 GetProperty_Y1();
        void SetProperty_Y1([In] Int32 argValue);
        Int32 GetProperty_X2();
        void SetProperty_X2([In] Int32 argValue);
        Int32 GetProperty_Y2();
        void SetProperty_Y2([In] Int32 argValue);

        Int32 GetProperty_Width();
        void SetProperty_Width([In] Int32 argValue);
        Int32 GetProperty_SubPolyIndex();
        void SetProperty_SubPolyIndex([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SubnetJumper();
        void SetProperty_SubnetJumper([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_WirebondTemplate GetProperty_WirebondTemplate();
        void SetProperty_WirebondTemplate([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_WirebondTemplate argTemplate);

        TCoordPoint3D GetState_Point(TCoordPoint3D argStartPoint, TCoordPoint3D argEndPoint, int argIndex);

        Int32 GetState_Count();
        Int32 GetState_Length3D();
    }

    [ComVisible(true), Guid("3E77F8BC-5FB0-4855-8464-3E0126381918"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_WirebondTemplate : IPCBDM_Object
    {
        IntPtr UID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TWirebondConnectStyle GetProperty_StartStyle();
        void SetProperty_StartStyle(TWirebondConnectStyle argValue);
        TWirebondConnectStyle GetProperty_EndStyle();
        void SetProperty_EndStyle(TWirebondConnectStyle argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_WireLoop GetProperty_WireLoop();
        void SetProperty_WireLoop(
            [MarshalAs(UnmanagedType.Interface)] IPCBDM_WireLoop argValue
            );

        /// <summary>
        /// CopyTo writes into a template that the caller supplies and returns nothing, so the
        /// destination must already exist.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_WirebondTemplate argWirebondTemplate);
    }
}

namespace PCBRuleSystem.Interfaces.Rule
{
    [ComVisible(true), Guid("B2126129-5EF3-4060-B05D-B07D186F3428"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_ClearanceRule
    {
        Int32 GetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2);
        void SetClearance(TObjectClearanceId argClearanceId1, TObjectClearanceId argClearanceId2, Int32 argClearance);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIgnorePadToPadClearanceInFootprint();
        void SetIgnorePadToPadClearanceInFootprint(
            [MarshalAs(UnmanagedType.I1)] bool argValue
            );

        Int32 GetProperty_GenericClearance();
        void SetProperty_GenericClearance(Int32 argValue);
    }
}
