/*
 * Declares the COM-visible, IUnknown-based contract for reading and writing one set of PDF publish
 * settings. Every member up to SetPublishMethod is declared with the same names and signatures, in
 * the same order, as in the multimedia settings interface. After that come PDF-specific flags,
 * version and compliance enums, and a read-only list of component parameter exclusions. Most
 * members are independent Get/Set pairs, so callers change state one value at a time.
 */
using System;
using System.Runtime.InteropServices;
using WS_BasicDeclarations;
using RT_CommonInterfaces;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// This GUID differs from the multimedia interface's, so the two vtables are separate contracts
    /// even though they begin alike. A slot change here does not shift the other interface, but
    /// reordering members here still breaks compiled callers of this one.
    /// </summary>
    [Guid("EA53A49A-0312-464C-86A0-309C8DC06883")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_PublishPDFSettings : IWSM_PublishSettings, IWSM_OutputMediumSettings
    {
        /// <summary>
        /// The BSTR result is owned by the caller once returned, and a null BSTR reaches managed
        /// code as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputBasePath();

        void SetState_OutputBasePath([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        /// <summary>
        /// I1 marshals the bool as one byte, where zero is false and any nonzero value is true, not
        /// as a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReleaseManaged();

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
        /// The outputer folder is described by a selector enum plus prefix and value strings, while
        /// the media folder further down has only a selector and a value.
        /// </summary>
        TOutputFolderSelector GetOutputFolder_OutputerSelector();

        void SetOutputFolder_OutputerSelector([In] TOutputFolderSelector argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerPrefix();

        void SetOutputFolder_OutputerPrefix([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerValue();

        void SetOutputFolder_OutputerValue([MarshalAs(UnmanagedType.BStr)] [In] string argValue);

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
        /// Both results are COM interface pointers that managed callers see as runtime callable
        /// wrappers, and a null pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject Project();

        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputMedium OwnerOutputMedium();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanBeReleaseManaged();

        void InitializeRelativeOutputPath([MarshalAs(UnmanagedType.BStr)] [In] string argOutJobFileName);

        /// <summary>
        /// All five arguments are [In], so the strings and the borrowed outputer and job pointers
        /// are not written back; only the returned BSTR carries the result.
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

        /// <summary>
        /// These three flags exist only on the PDF interface, and their slots come after the shared
        /// prefix, so inserting a member above them renumbers them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateTOC();

        void SetGenerateTOC([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowComponentParameters();

        void SetShowComponentParameters([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGlobalBookmarks();

        void SetGlobalBookmarks([MarshalAs(UnmanagedType.I1)] [In] bool argValue);

        /// <summary>
        /// TPDFVersion and TPDFACompliance have no MarshalAs and cross as their underlying
        /// integers, so native code must use the same numeric values.
        /// </summary>
        TPDFVersion GetPDFVersion();

        void SetPDFVersion([In] TPDFVersion argValue);

        TPDFACompliance GetPDFACompliance();

        void SetPDFACompliance([In] TPDFACompliance argValue);

        /// <summary>
        /// This member has no setter in the interface, so callers can only obtain the IStrings
        /// object as a COM pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings ComponentParametersExclusions();
    }
}
