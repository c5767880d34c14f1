/*
 * Exposes EDA feature settings through COM. One member hands back the nested IEDA_IPP_UIFeatures
 * interface, and the other two return one-byte booleans.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9E7B1C89-4C87-4A5B-86E2-95AFDD30D80D")]
    public interface IEDAFeatures
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDA_IPP_UIFeatures IPP_UIFeatures();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean AlwaysConvertSpecialString();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ModelessInteractiveProcesses();
    }
}
