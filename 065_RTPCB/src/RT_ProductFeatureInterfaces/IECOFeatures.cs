/*
 * Exposes ECO-related feature flags through COM. Each method returns a one-byte boolean, in a
 * fixed vtable order.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0A7E8F4F-1A67-4BD2-80AF-A322E86E2731")]
    public interface IECOFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetPrimitiveParamsECO();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetSimulationModelChangeEnabled();
    }
}
