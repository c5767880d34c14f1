/*
 * Declares a source wave, the kind that ISimViewChart hands out by index or by name. It repeats
 * each ISimViewWave member in the same order because COM interop lays out a derived interface's
 * vtable only from its own declarations, so these repeats must stay in step with the base.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("07444CCE-E605-46C7-AD93-213FFF10984B")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewSourceWave : ISimViewWave
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewChart GetProperty_ParentChartIntf();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_YUnits();
        void SetProperty_YUnits([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Hint();
        void SetProperty_Hint([MarshalAs(UnmanagedType.BStr)] string argValue);


        Int32 AddPoint(double argRealX, double argImagX, double argRealY, double argImagY);
        void ClearPoints();
    }
}
