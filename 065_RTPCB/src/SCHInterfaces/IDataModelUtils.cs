using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Data model helpers of the schematic core: drag preparation and sheet symbols made from documents.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataModelUtils
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// The callers give only the leading arguments of the sheet symbol calls, so the later ones carry defaults.
        /// </summary>
        void PreProcessDrag([MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchSheetSymbol CreateSheetSymbolFromDocument([MarshalAs(UnmanagedType.Interface)] ISchDocument argDocToPlaceSheetSymbolOn, [MarshalAs(UnmanagedType.BStr)] string argDocToCreateSheetSymbolFromFilePath, [MarshalAs(UnmanagedType.I1)] bool argInteractiveCreate = false, TSheetSymbolType argSymbolType = default, [MarshalAs(UnmanagedType.I1)] bool argReversePortConnections = false, [MarshalAs(UnmanagedType.BStr)] string argDesignItemId = "", [MarshalAs(UnmanagedType.BStr)] string argSourceLibraryName = "", [MarshalAs(UnmanagedType.BStr)] string argVaultGuid = "", [MarshalAs(UnmanagedType.BStr)] string argItemGuid = "", [MarshalAs(UnmanagedType.BStr)] string argRevisionGuid = "", [MarshalAs(UnmanagedType.BStr)] string argRevisionName = "");
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceSheetSymbolOnDocument([MarshalAs(UnmanagedType.Interface)] ISchSheetSymbol argSheetSymbol, [MarshalAs(UnmanagedType.Interface)] ISchDocument argDocToPlaceSheetSymbolOn, [MarshalAs(UnmanagedType.I1)] bool argInteractivePlace, int argLocationX = 0, int argLocationY = 0);
    }
}
