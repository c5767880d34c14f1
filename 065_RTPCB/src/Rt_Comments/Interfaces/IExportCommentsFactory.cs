using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

/// <summary>
/// What the host's output job asks of the comments exporter: its settings (made and edited in
/// its dialog), the renderer settings and the page renderer of a document's comments report.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IExportCommentsFactory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IExportCommentsSettings CreateExportCommentsSettings();

    [return: MarshalAs(UnmanagedType.Interface)]
    IExportCommentsPageRenderer CreatePageRenderer([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath,
        [In, MarshalAs(UnmanagedType.Interface)] IExportCommentsSettings argCommentsSettings,
        [In, MarshalAs(UnmanagedType.Interface)] IExportCommentsRendererSettings argRendererSettings);

    [return: MarshalAs(UnmanagedType.Interface)]
    IExportCommentsRendererSettings CreateRendererSettings();

    [return: MarshalAs(UnmanagedType.I1)]
    bool EditSettings([In, MarshalAs(UnmanagedType.Interface)] IExportCommentsSettings argSettings,
        [In, MarshalAs(UnmanagedType.BStr)] string argManagerdProjectGUID,
        [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID,
        [In, MarshalAs(UnmanagedType.Interface)] RT_Outputs.IOutputGenerator argOutputGenerator);
}
