/*
 * Declares the COM-visible, IUnknown-based contract through which native or managed code reads and
 * writes one set of multimedia publish settings. Most members are Get/Set pairs over a single
 * value, so callers change the configuration one field at a time, and no batching or validation
 * step appears in the contract. A few read-only queries return the current medium name and type,
 * the project and the owning output medium. GetOutputPath takes a configuration name, prefix, time
 * stamp, outputer and job, and returns a path string.
 */
using System;
using System.Runtime.InteropServices;
using WS_BasicDeclarations;
using RT_Workspace;
using rt_basic;

namespace WS_Interfaces
{
    /// <summary>
    /// The GUID is the identity QueryInterface looks for, so changing it stops existing callers
    /// finding the interface. Slots follow declaration order after the three IUnknown methods, and
    /// COM interop does not put the base interfaces' members into this vtable. Inserting, removing
    /// or reordering any member therefore shifts every later slot and breaks compiled native
    /// callers.
    /// </summary>
    [Guid("2586E1CA-030B-46A4-9B02-8C72C0D66F78")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_PublishMultimediaSettings : IWSM_PublishSettings, IWSM_OutputMediumSettings
    {
        /// <summary>
        /// Strings cross as BSTRs. The callee allocates a returned BSTR and the caller frees it,
        /// and interop turns a null BSTR into a null managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputBasePath();

        void SetState_OutputBasePath([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        /// <summary>
        /// I1 carries the bool as a single byte rather than the default four-byte BOOL. A native
        /// implementation must return one byte, where zero is false and any nonzero value is true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReleaseManaged();

        /// <summary>
        /// [In] makes the argument flow only from caller to callee; nothing is copied back.
        /// </summary>
        void SetState_ReleaseManaged([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileNameSpecialString();

        void SetOutputFileNameSpecialString([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileName();

        void SetOutputFileName([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileNameMulti();

        void SetOutputFileNameMulti([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseOutputNameForMulti();

        void SetUseOutputNameForMulti([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOpenOutput();

        void SetOpenOutput([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        /// <summary>
        /// Enum types such as TOutputFolderSelector have no MarshalAs and cross as their underlying
        /// integer, so both sides must agree on the numeric values.
        /// </summary>
        TOutputFolderSelector GetOutputFolder_OutputerSelector();

        void SetOutputFolder_OutputerSelector([In] TOutputFolderSelector argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerPrefix();

        void SetOutputFolder_OutputerPrefix([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerValue();

        void SetOutputFolder_OutputerValue([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        /// <summary>
        /// The media folder has a selector and a value, but unlike the outputer folder it has no
        /// prefix member.
        /// </summary>
        TOutputFolderSelector GetOutputFolder_MediaSelector();

        void SetOutputFolder_MediaSelector([In] TOutputFolderSelector argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_MediaValue();

        void SetOutputFolder_MediaValue([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string CurrentOutputMediumName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string MediumType();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SeparateFileForEachOutput();

        /// <summary>
        /// Interface results cross as COM interface pointers, which a managed caller receives as a
        /// runtime callable wrapper; a null pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject Project();

        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputMedium OwnerOutputMedium();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanBeReleaseManaged();

        void InitializeRelativeOutputPath([MarshalAs(UnmanagedType.BStr)] [In] string argOutJobFileName);

        /// <summary>
        /// Five [In] arguments, three BSTRs and two interface pointers, produce one BSTR. Under COM
        /// rules the outputer and job objects are only borrowed for the duration of the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputPath([MarshalAs(UnmanagedType.BStr)] [In] string argConfigurationName, [MarshalAs(UnmanagedType.BStr)] [In] string argFileNamePrefix, [MarshalAs(UnmanagedType.BStr)] [In] string argTimeStamp, [MarshalAs(UnmanagedType.Interface)] [In] IWSM_Outputer argOutputConfiguration, [MarshalAs(UnmanagedType.Interface)] [In] IWSM_OutputJob argOutputGroup);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPromptOverwrite();

        void SetPromptOverwrite([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        int GetZoomLevel();

        void SetZoomLevel([In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFitSCHPrintSizeToDoc();

        void SetFitSCHPrintSizeToDoc([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFitPCBPrintSizeToDoc();

        void SetFitPCBPrintSizeToDoc([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateNetsInfo();

        void SetGenerateNetsInfo([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarkPins();

        void SetMarkPins([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarkNetLabels();

        void SetMarkNetLabels([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarkPorts();

        void SetMarkPorts([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        TPublishMethod GetPublishMethod();

        void SetPublishMethod([In] TPublishMethod argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMultiFile();

        void SetMultiFile([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        /// <summary>
        /// The rate is a double while its Denom companion is an int. Both are blittable, so they
        /// need no MarshalAs and pass as 8-byte and 4-byte values.
        /// </summary>
        double GetFramesPerSecond();

        void SetFramesPerSecond([In] double argValue);

        int GetFramesPerSecondDenom();

        void SetFramesPerSecondDenom([In] int argValue);

        TPixelFormat GetAviPixelFormat();

        void SetAviPixelFormat([In] TPixelFormat argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAviCompression();

        void SetAviCompression([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        int GetAviQuality();

        void SetAviQuality([In] int argValue);

        /// <summary>
        /// Unlike the AVI pixel format, which is the TPixelFormat enum, the FFmpeg codec id and
        /// pixel format are raw ints, so no enum type constrains their values on either side.
        /// </summary>
        int GetFFmpegVideoCodecId();

        void SetFFmpegVideoCodecId([In] int argValue);

        int GetFFmpegPixelFormat();

        void SetFFmpegPixelFormat([In] int argValue);

        int GetFFmpegQuality();

        void SetFFmpegQuality([In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWmvVideoCodecName();

        void SetWmvVideoCodecName([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        int GetWmvQuality();

        void SetWmvQuality([In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMediaFormat();

        void SetMediaFormat([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        /// <summary>
        /// Width and Height are plain ints, and nothing in this contract limits their range or
        /// sign.
        /// </summary>
        int GetWidth();

        void SetWidth([In] int argValue);

        int GetHeight();

        void SetHeight([In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFixedDimensions();

        void SetFixedDimensions([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
    }
}
