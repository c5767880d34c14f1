/*
 * Declares the native boundary to SimView.dll and a hand-written IDispatch definition.
 * ImportFunctions exposes the DLL's exports that build document views and show settings, import
 * and print dialogs, passing COM interfaces across. Through the HRESULT convention, a failing
 * ImportFunctions call surfaces as a managed exception. IDispatch instead hands back raw HRESULTs,
 * which callers compare against the HResults constants.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using INVOKEKIND = System.Runtime.InteropServices.ComTypes.INVOKEKIND;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;
using RT_ClientServerInterface;
using SDFInterfaces;

namespace SimView;

internal static class HResults
{
    /// <summary>
    /// Both 0x80004001 and 0x80020003 exceed int.MaxValue, so unchecked is needed to store them as
    /// the negative signed values that int-returning COM methods give back.
    /// </summary>
    public const int NotImpl = unchecked((int)0x80004001);
    public const int DispMemberNotFound = unchecked((int)0x80020003);
}

/// <summary>
/// The GUID is the standard IDispatch interface ID. InterfaceIsIUnknown places these methods after
/// the three IUnknown slots, so their order here must match the IDispatch vtable order.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00020400-0000-0000-C000-000000000046")]
public interface IDispatch
{
    /// <summary>
    /// PreserveSig hands the HRESULT back as an int instead of throwing, so every caller has to
    /// check it.
    /// </summary>
    [PreserveSig]
    int GetTypeInfoCount(out int pctinfo);

    [PreserveSig]
    int GetTypeInfo(int iTInfo, int lcid, out IntPtr ppTInfo);

    /// <summary>
    /// SizeParamIndex = 2 counts parameters from zero, so both arrays are sized by cNames, and
    /// rgDispId needs room for one DISPID per name.
    /// </summary>
    [PreserveSig]
    int GetIDsOfNames(
        ref Guid riid,
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 2)] string[] rgszNames,
        int cNames,
        int lcid,
        [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeParamIndex = 2)] int[] rgDispId);

    /// <summary>
    /// The result, exception-info and argument-error slots are bare pointers, so the caller owns
    /// whatever memory lies behind them.
    /// </summary>
    [PreserveSig]
    int Invoke(
        int dispIdMember,
        ref Guid riid,
        int lcid,
        INVOKEKIND wFlags,
        ref DISPPARAMS pDispParams,
        IntPtr pVarResult,
        IntPtr pExcepInfo,
        IntPtr puArgErr);
}

internal static class ImportFunctions
{
    /// <summary>
    /// Every import in this class binds to this one path.
    /// </summary>
    private const string SimViewDllPath = @"System\SimView.dll";

    /// <summary>
    /// With PreserveSig = false, the native export returns an HRESULT and the declared return value
    /// travels back through a trailing out pointer. A failure HRESULT is thrown as an exception.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern IServerDocumentView CreateSDFGraphicalView(
        [MarshalAs(UnmanagedType.Interface)] IServerDocument argServerDocument,
        [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern IServerDocumentView CreateSDFNavigatorView(
        [MarshalAs(UnmanagedType.Interface)] IServerDocument argServerDocument,
        [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection);

    /// <summary>
    /// In native form the options pointer comes before the pointer for the bool result, because the
    /// converted return value is appended as the last argument.
    /// </summary>
    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowSaveWaveAsTextOptionsDialog(
        [MarshalAs(UnmanagedType.BStr)] string argFileName,
        TExportType argExportType,
        out TSaveWaveAsTextOptions result);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowAddPlotDialog([MarshalAs(UnmanagedType.Interface)] IChart argChart);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowChartSettingsDialog(
        [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection,
        [MarshalAs(UnmanagedType.Interface)] IChart argChart,
        TInitialFocus argInitialFocus);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowPlotSettingsDialog(
        [MarshalAs(UnmanagedType.Interface)] IPlot argPlot,
        [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowDocumentOptionsDialog([MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowSourceDataDialog(
        [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection,
        [MarshalAs(UnmanagedType.Interface)] IChart argChart);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowAxisSettingsDialog([MarshalAs(UnmanagedType.Interface)] IAxis argAxis);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void ImportWaveforms([MarshalAs(UnmanagedType.Interface)] Rt_SimView.ISimViewDocument document, [MarshalAs(UnmanagedType.BStr)] string parameters);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void PrintDocument([MarshalAs(UnmanagedType.Interface)] Rt_SimView.ISimViewDocument document, [MarshalAs(UnmanagedType.BStr)] string parameters);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void SetupPrinter([MarshalAs(UnmanagedType.Interface)] Rt_SimView.ISimViewDocument document, [MarshalAs(UnmanagedType.BStr)] string parameters);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowFormatWaveDialog([MarshalAs(UnmanagedType.Interface)] IPlottedWave wave);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern bool ShowModifyWaveColorsDialog([MarshalAs(UnmanagedType.Interface)] IChart chart);
}
