using System;
using System.Runtime.InteropServices;
using RT_Library;
using RT_SchDataModel;

namespace SCHInterfaces
{
    /// <summary>
    /// Saving and loading of schematic sheets and components.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchSaveLoadUtils
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Save_SheetFile_v50([MarshalAs(UnmanagedType.BStr)] string argFileName, TSerializerType argSerializerType, [MarshalAs(UnmanagedType.Interface)] ISheet argSheet, [MarshalAs(UnmanagedType.I1)] bool argProvideStatusFeedback, [MarshalAs(UnmanagedType.I1)] bool argAsTemplate);
        /// <summary>
        /// A caller names the fourth argument isEmbedded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load_SheetFile_v50([MarshalAs(UnmanagedType.BStr)] string argFileName, TSerializerType argSerializerType, [MarshalAs(UnmanagedType.Interface)] ISheet argSheet, [MarshalAs(UnmanagedType.I1)] bool isEmbedded);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchComponent CreateAndLoadComponent(TLibIdentifierKind argIdentifierKind, [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argLibReference);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchComponent CreateAndLoadComponentFromLibrary([MarshalAs(UnmanagedType.BStr)] string argLibReference, [MarshalAs(UnmanagedType.BStr)] string argLibraryPath);
        /// <summary>An electronics system design document's file, saved and loaded as a sheet's is.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Save_ElectronicsSystemDesignDocumentFile_v50([MarshalAs(UnmanagedType.BStr)] string argFileName, TSerializerType argSerializerType, [MarshalAs(UnmanagedType.Interface)] ISchElectronicsSystemDesignDocument argEsdDocument, [MarshalAs(UnmanagedType.I1)] bool argProvideStatusFeedback, [MarshalAs(UnmanagedType.I1)] bool argAsTemplate);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load_ElectronicsSystemDesignDocumentFile_v50([MarshalAs(UnmanagedType.BStr)] string argFileName, TSerializerType argSerializerType, [MarshalAs(UnmanagedType.Interface)] ISchElectronicsSystemDesignDocument argEsdDocument, [MarshalAs(UnmanagedType.I1)] bool argProvideStatusFeedback);
    }
}
