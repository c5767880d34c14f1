#pragma warning disable 1591

namespace WS_Interfaces
{
    using VARIANT=System.Object;
    using WString=System.String;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melnotro.Comobject;
    using Melnotro.Integrationserver;
    using RT_UITypeEditor;
    using Melnotro;
    using System.ComponentModel;
    using etpl211;
    using Rt_Schematic;
    using Basic;

    /// <summary>
    /// Interface IWSM_NetItemSCHEntity
    /// Represents the COM interface based on IUnknown
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("193CBD76-A17C-4D35-A86C-09169ED6DECC")]
    public interface IWSM_NetItemSCHEntity : WS_Interfaces.IWSM_SchEntity
    {
        /// <summary>
        /// With an IUnknown-based interface, declaration order fixes each vtable slot, so
        /// reordering or inserting members breaks native callers; COM interop also never adds
        /// base-interface slots here on its own.
        /// </summary>
        TObjectId GetObjectId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIdentifierString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        TCoordRect GetBoundingRectangle();
        void SetBoundingRectangle([In] TCoordRect argValue);
        /// <summary>
        /// I1 marshals the bool as one byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGraphicalObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPolygonObject();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
        /// <summary>
        /// The copy arrives typed as the base IWSM_SchEntity, so callers must cast it to reach this
        /// interface's members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_SchEntity Replicate();
        void UniqueSharedData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPortName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetLabelText();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPairSwapId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartPinSwapId();
        Int32 GetOwnerPartId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPowerText();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCrossSheetText();
    }
}
#pragma warning restore 1591
