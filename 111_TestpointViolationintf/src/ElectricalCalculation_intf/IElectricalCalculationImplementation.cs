/*
 * Declares a COM-visible, IUnknown-based interface for an electrical calculation object that pairs
 * a native-side wrapper with a managed one. It answers per-primitive queries for resistance,
 * current, signal delay and delay per meter, and computes impedance at a point or across a trace.
 * InitAfterCreation receives a board as an IPrimitiveImplementation, and other calls reset,
 * export, import and refresh signal-delay state through a parameter list. Methods bind by vtable
 * position, so their order is fixed.
 */
namespace ElectricalCalculation_intf
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("6ad61bf6-92e9-5b52-b9d0-a370d87fbb74")]
    public interface IElectricalCalculationImplementation : BaseImplementation_intf.IBaseImplementation
    { 
        /// <summary>
        /// The native wrapper is exchanged as an nint, a pointer-sized integer, so its width
        /// follows the process: 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The managed wrapper is typed as object and marshaled as a COM interface pointer in both
        /// directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.In, 
                         System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a one-byte boolean rather than the default four-byte Win32
        /// BOOL, so both sides must agree on that width.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([System.Runtime.InteropServices.In, 
                                        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Each primitive argument in these queries is an in-only COM interface pointer, and each
        /// result comes back as a double.
        /// </summary>
        double GetPrimitiveResistance([System.Runtime.InteropServices.In, 
                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        double GetPrimitiveCurrent([System.Runtime.InteropServices.In, 
                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Returns a one-byte boolean, matching the I1 marshaling used for the disposal flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CanCalculateSignalDelayForPrimitive([System.Runtime.InteropServices.In, 
                                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        double GetSignalDelayForPrim([System.Runtime.InteropServices.In, 
                                              System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        double GetSignalDelayPerMeter([System.Runtime.InteropServices.In, 
                                               System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The save folder crosses as a BSTR string alongside the primitive's interface pointer.
        /// </summary>
        void SaveSimbeorProjectForPrimitive([System.Runtime.InteropServices.In, 
                                                    System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim, [System.Runtime.InteropServices.In, 
                                                                                                                                                                                                          System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSaveFolder);
        /// <summary>
        /// Layer and point wrappers are passed by value with default marshaling, while width, gap
        /// and radius are plain 32-bit ints.
        /// </summary>
        double CalculateImpedanceAtPoint(RT_PCB.TV7_LayerWrapper argLayer, RT_PCB.TCoordPointWrapper argCheckPoint, int argTraceWidth, int argDiffPairGap, int argCheckRadius);
        /// <summary>
        /// Differs from CalculateImpedanceAtPoint by taking a trace direction point in place of a
        /// check radius.
        /// </summary>
        double CalculateImpedanceAtCrossSection(RT_PCB.TV7_LayerWrapper argLayer, RT_PCB.TCoordPointWrapper argCheckPoint, RT_PCB.TCoordPointWrapper argTraceDirection, int argTraceWidth, int argDiffPairGap);
        void ResetDelaysCalculator();
        void SignalDelayExportToParamters([System.Runtime.InteropServices.In, 
                                                   System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void SignalDelayImportFromParameters([System.Runtime.InteropServices.In, 
                                                      System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void SignalDelayUpdateAfterLoad();
    }    

}
