/*
 * Declares the COM interface to a native cache of stack properties. Most cached values have two
 * pairs of calls: one reads and writes the value, the other reads and writes its TCacheState. This
 * means a value and its validity are set separately, and setting one does not update the other
 * through this interface. Slots follow declaration order because the interface derives from
 * IUnknown only. The whole-cache calls at the end clone, copy, reset or convert the cache to and
 * from a TV7_PadCache record.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// This Guid is the interface ID used when a native pointer is cast to this type.
    /// </summary>
    [ComVisible(true)]
    [Guid("22A8BDC6-CAA6-4CD3-8A2C-75048453E67C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_StackCache
    {
        /// <summary>
        /// On value-type parameters, [In] only marks direction, since the value is copied in either
        /// way.
        /// </summary>
        int GetProperty_PasteMaskExpansion();
        void SetProperty_PasteMaskExpansion([In] int argValue);
        TCacheState GetProperty_PasteMaskExpansionValid();
        void SetProperty_PasteMaskExpansionValid([In] TCacheState argValue);
        TPlaneConnectionStyle GetProperty_PlaneConnectionStyle();
        void SetProperty_PlaneConnectionStyle([In] TPlaneConnectionStyle argValue);
        TCacheState GetProperty_PlaneConnectionStyleValid();
        void SetProperty_PlaneConnectionStyleValid([In] TCacheState argValue);
        ushort GetProperty_Planes();
        void SetProperty_Planes([In] ushort argValue);
        TCacheState GetProperty_PlanesValid();
        void SetProperty_PlanesValid([In] TCacheState argValue);
        int GetProperty_PowerPlaneClearance();
        void SetProperty_PowerPlaneClearance([In] int argValue);
        TCacheState GetProperty_PowerPlaneClearanceValid();
        void SetProperty_PowerPlaneClearanceValid([In] TCacheState argValue);
        int GetProperty_PowerPlaneReliefExpansion();
        void SetProperty_PowerPlaneReliefExpansion([In] int argValue);
        TCacheState GetProperty_PowerPlaneReliefExpansionValid();
        void SetProperty_PowerPlaneReliefExpansionValid([In] TCacheState argValue);
        int GetProperty_ReliefAirGap();
        void SetProperty_ReliefAirGap([In] int argValue);
        TCacheState GetProperty_ReliefAirGapValid();
        void SetProperty_ReliefAirGapValid([In] TCacheState argValue);
        int GetProperty_ReliefConductorWidth();
        void SetProperty_ReliefConductorWidth([In] int argValue);
        TCacheState GetProperty_ReliefConductorWidthValid();
        void SetProperty_ReliefConductorWidthValid([In] TCacheState argValue);
        /// <summary>
        /// ReliefEntries is a short here, while IPCB_SplitPlaneRegion returns it as an int.
        /// </summary>
        short GetProperty_ReliefEntries();
        void SetProperty_ReliefEntries([In] short argValue);
        TCacheState GetProperty_ReliefEntriesValid();
        void SetProperty_ReliefEntriesValid([In] TCacheState argValue);
        /// <summary>
        /// The bottom solder-mask expansion has no validity pair, unlike SolderMaskExpansion just
        /// below it.
        /// </summary>
        int GetProperty_SolderMaskBottomExpansion();
        void SetProperty_SolderMaskBottomExpansion([In] int argValue);
        int GetProperty_SolderMaskExpansion();
        void SetProperty_SolderMaskExpansion([In] int argValue);
        TCacheState GetProperty_SolderMaskExpansionValid();
        void SetProperty_SolderMaskExpansionValid([In] TCacheState argValue);

        /// <summary>
        /// The bool is read and written as one byte through I1. Like the two paste-mask flags
        /// further down, this flag has no validity pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseSeparateExpansions();
        void SetProperty_UseSeparateExpansions(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_ViaHeight();
        void SetProperty_ViaHeight([In] int argValue);
        TCacheState GetProperty_ViaHeightValid();
        void SetProperty_ViaHeightValid([In] TCacheState argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTentingTop();
        void SetProperty_IsTentingTop(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        TCacheState GetProperty_IsTentingTopValid();
        void SetProperty_IsTentingTopValid([In] TCacheState argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTentingBottom();
        void SetProperty_IsTentingBottom(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        TCacheState GetProperty_IsTentingBottomValid();
        void SetProperty_IsTentingBottomValid([In] TCacheState argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PasteMaskEnabled();
        void SetProperty_PasteMaskEnabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_BottomPasteMaskEnabled();
        void SetProperty_BottomPasteMaskEnabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The getter takes the ushort by value. The setter takes it by ref, so the callee can
        /// change the caller's variable, and the caller should read it back after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsConnectedToPlane([In] TV7_Layer argLayer, [In] ushort argPlanesConnectionArray);
        void SetProperty_IsConnectedToPlane(
            [In] TV7_Layer argLayer,
            [In, MarshalAs(UnmanagedType.I1)] bool argConnectFlag,
            ref ushort argPlanesConnectionArray);

        /// <summary>
        /// Clone returns a new interface pointer, while CopyFrom reads from one that is passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StackCache Clone();
        void CopyFrom(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_StackCache argValue);
        void Invalidate();
        void ResetManualFlags();
        void Reset();
        void HardReset();
        void ResetToZero();
        /// <summary>
        /// The TV7_PadCache struct crosses by value in both directions, so its managed layout must
        /// match the native record for Assign and AsRecord.
        /// </summary>
        void Assign(TV7_PadCache argValue);
        TV7_PadCache AsRecord();
    }
}
