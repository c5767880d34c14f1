/*
 * Declares three COM interfaces: a reader for a BOM file's components, a wrapper around a canvas
 * handle, and a factory. The factory is the entry point that creates the other helper objects and
 * returns the DM object helper. All three are vtable-only IUnknown interfaces with fixed GUIDs, so
 * their member order is binary layout.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
using RT_PCB;
using WS_Basic;
using WS_Miscellaneous;
using WS_Interfaces;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Components are addressed by an int index, with GetComponentCount giving the number
    /// available.
    /// </summary>
    [ComVisible(true)]
    [Guid("BD570C20-0E9C-4924-BCD7-60DA284A1661")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomReader
    {
        int GetComponentCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentDesignator(int argIndex);

        /// <summary>
        /// TRect is returned as a value, so its layout must match on both sides.
        /// </summary>
        TRect GetComponentBoundingRect(int argIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentHighlightKey(int argIndex);

        /// <summary>
        /// The pixel size is returned as two separate ints.
        /// </summary>
        int GetPixelWidth();

        int GetPixelHeight();

        /// <summary>
        /// Returns a one-byte success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load();
    }

    /// <summary>
    /// Handle returns an IntPtr, which the marshaler passes as a raw pointer-sized value without
    /// managing its lifetime.
    /// </summary>
    [ComVisible(true)]
    [Guid("AB09A90D-DA9D-4644-925B-D1B382A2EAC0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICanvasHelper
    {
        IntPtr Handle();

        void CreateHandle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAllocated();
    }

    [ComVisible(true)]
    [Guid("B88697BA-555C-4578-9A81-1B042386D4F1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDelphiObjectFactory
    {
        /// <summary>
        /// The Create members return new interface pointers, built from the arguments given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectDelphiHelper CreateProjectDelphiHelper([In][MarshalAs(UnmanagedType.Interface)] IProject argProject);


        [return: MarshalAs(UnmanagedType.Interface)]
        IDiff CreateDiffObject();


        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PageOptions CreatePageOptions();


        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PrinterOptions CreatePrinterOptions();


        /// <summary>
        /// Takes a raw handle. CreateGdiPlusMetafile builds the same IMetafile type from a GDI+
        /// metafile interface instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMetafile CreateMetafile(IntPtr argHandle);

        [return: MarshalAs(UnmanagedType.Interface)]
        IMetafile CreateGdiPlusMetafile([In][MarshalAs(UnmanagedType.Interface)] IGdiPlusMetafile argGPMetafile);

        /// <summary>
        /// The AVI and WMV writers share the IVideoPublisherWriter type, while the FFmpeg writer
        /// returns its own interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVideoPublisherWriter CreateAviPublisherWriter([In][MarshalAs(UnmanagedType.Interface)] IVideoPublisher argPublisher);

        [return: MarshalAs(UnmanagedType.Interface)]
        IVideoPublisherWriter CreateWmvPublisherWriter([In][MarshalAs(UnmanagedType.Interface)] IVideoPublisher argPublisher);

        [return: MarshalAs(UnmanagedType.Interface)]
        IFFmpegPublisherWriter CreateFFmpegPublisherWriter([In][MarshalAs(UnmanagedType.Interface)] IVideoPublisher argPublisher);

        /// <summary>
        /// The canvas is passed as an unmarshaled pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICanvasHelper CreateCanvasHelper(IntPtr argCanvas);

        /// <summary>
        /// Host, user name and password all cross as BSTR strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IFTPConnection CreateFTPConnection([In][MarshalAs(UnmanagedType.BStr)] string argHost, [In][MarshalAs(UnmanagedType.BStr)] string argUserName, [In][MarshalAs(UnmanagedType.BStr)] string argPassword);

        /// <summary>
        /// Returns the IBomReader declared above, built for a file and a template.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomReader CreateBomReader_XLS([In][MarshalAs(UnmanagedType.BStr)] string argFilename, [In][MarshalAs(UnmanagedType.BStr)] string argTemplateFileName);

        /// <summary>
        /// The vault and revision GUIDs arrive as BSTR text, not as Guid values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IDXPFileBOM CreateFileBOM([In][MarshalAs(UnmanagedType.BStr)] string argParentVaultGUID, [In][MarshalAs(UnmanagedType.BStr)] string argParentRevisionGUID);

        /// <summary>
        /// Unlike the Create members, the Get members' names do not say whether a new object is
        /// created on each call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFPublisherHelper GetPDFPublisherHelper();

        [return: MarshalAs(UnmanagedType.Interface)]
        IAmazonS3Helper GetAmazonS3Helper();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEDIFParser CreateEDIFParser();

        /// <summary>
        /// Returns the base IDMObjectHelper, not IDMObjectHelperExt. A caller that needs the Ext
        /// members must cast, which does a QueryInterface that succeeds only if the object also
        /// implements that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        DMObjectInteraction.Interfaces.IDMObjectHelper DMObjectHelper();
    }
}
