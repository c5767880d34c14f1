/*
 * Declares a wave that is placed on a plot, repeating every ISimViewWave member in the same order.
 * COM interop builds a derived interface's vtable only from the members it declares itself, so
 * these repeats put the base methods into this interface's own slots. Dropping or reordering them
 * would move the slots that native callers use.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("8605E16A-3FB9-40A5-8266-D3C1DAF8F9B6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewPlottedWave : ISimViewWave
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
