/*
 * Declares a COM-visible, IUnknown-based contract through which other code reads and writes the
 * settings of a medium that writes generated files, such as base path, file names, folder
 * selectors and open-after-output flags. Most state is exposed as paired Get/Set methods rather
 * than properties. Strings are marshalled as BSTRs and booleans as one-byte values. Because the
 * interface derives from IUnknown, its vtable slots follow declaration order, so native callers
 * depend on the methods keeping this order.
 */
using RT_Workspace;
using WS_BasicDeclarations;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The fixed GUID is the identity COM clients use to query for this interface, so changing it
    /// or the method layout below breaks existing callers.
    /// </summary>
    [ComVisible(true), Guid("58D2B169-8DB1-4358-91A5-DCDEDEE205A7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_GeneratedFilesSettings : IWSM_OutputMediumSettings
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputBasePath();

        void SetState_OutputBasePath([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// UnmanagedType.I1 passes the bool as a single byte instead of the default wider interop
        /// boolean, so the native side must use a one-byte boolean as well.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReleaseManaged();

        void SetState_ReleaseManaged([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileNameSpecialString();

        void SetOutputFileNameSpecialString([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileName();

        void SetOutputFileName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileNameMulti();

        void SetOutputFileNameMulti([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseOutputNameForMulti();

        void SetUseOutputNameForMulti([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOpenOutput();

        void SetOpenOutput([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Outputer and media folders each pair a TOutputFolderSelector with string parts. The
        /// selector is passed as a plain value with no marshalling attribute.
        /// </summary>
        TOutputFolderSelector GetOutputFolder_OutputerSelector();

        void SetOutputFolder_OutputerSelector([In] TOutputFolderSelector argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerPrefix();

        void SetOutputFolder_OutputerPrefix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerValue();

        void SetOutputFolder_OutputerValue([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        TOutputFolderSelector GetOutputFolder_MediaSelector();

        void SetOutputFolder_MediaSelector([In] TOutputFolderSelector argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_MediaValue();

        void SetOutputFolder_MediaValue([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// From here on, several methods have no setter and only report values or owning objects:
        /// the current medium name, the medium type, the project and the owning output medium.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string CurrentOutputMediumName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string MediumType();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SeparateFileForEachOutput();

        /// <summary>
        /// The project and owning medium come back as COM interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject Project();

        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputMedium OwnerOutputMedium();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanBeReleaseManaged();

        void InitializeRelativeOutputPath([In] [MarshalAs(UnmanagedType.BStr)] string argOutJobFileName);

        /// <summary>
        /// All five arguments are marked [In]. The last two are marshalled as interface pointers,
        /// so callers must pass COM objects implementing IWSM_Outputer and IWSM_OutputJob. The
        /// resulting path comes back as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputPath([In] [MarshalAs(UnmanagedType.BStr)] string argConfigurationName, [In] [MarshalAs(UnmanagedType.BStr)] string argFileNamePrefix, [In] [MarshalAs(UnmanagedType.BStr)] string argTimeStamp, [In] [MarshalAs(UnmanagedType.Interface)] IWSM_Outputer argOutputConfiguration, [In] [MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAddToProject();

        void SetAddToProject([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTimestampFolder();

        void SetTimestampFolder([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseOutputName();

        void SetUseOutputName([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The getter and setter take a TFabOutput2CAMtastic kind, so a separate flag is kept for
        /// each kind. Although the kind has no [In] attribute, it is a value parameter and is only
        /// passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOpenOutputs2CAMtastic(TFabOutput2CAMtastic argKind);

        void SetOpenOutputs2CAMtastic(TFabOutput2CAMtastic argKind, [In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The reload flag has no kind argument, so it is a single setting for the whole medium.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnableCAMtasticReload();

        void SetEnableCAMtasticReload([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
