/*
 * Declares the base wave contract: the owning chart, plus name, Y units and hint as BSTR
 * properties, plus adding complex points and clearing them. ISimViewPlottedWave and
 * ISimViewSourceWave repeat these members slot for slot, so any change here has to be mirrored in
 * both.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("6DACC74F-72AE-46A8-BBB9-C0E0A354C133")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewWave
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
