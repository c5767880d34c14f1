using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchElectronicsSystemDesignDocument (implemented by the schematic data model's SchElectronicsSystemDesignDocument).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchElectronicsSystemDesignDocument : ISheet
    {
        double ConvertXCoordinateToOriginal(int intXCoord);
        double ConvertYCoordinateToOriginal(int intYCoord);
        int ConvertXCoordinateToInternal(double origXCoord);
        int ConvertYCoordinateToInternal(double origYCoord);

        /// <summary>
        /// The document's owner, name, release and load states, system parameters and template,
        /// as the system design server document (139) loads and saves it; new members at the end.
        /// </summary>
        void SetOwner([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument serverDocument);
        void SetState_DocumentName([MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_ReleaseVaultGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_ReleaseItemGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_ItemRevisionGUID([MarshalAs(UnmanagedType.BStr)] string value);
        void UpdateVaultNameFromGUID();
        void SetState_ModifiedInLoad([MarshalAs(UnmanagedType.I1)] bool value);
        void SetState_InFileLoad([MarshalAs(UnmanagedType.I1)] bool value);
        void SetState_SuccessfullyLoaded([MarshalAs(UnmanagedType.I1)] bool value);
        void RegisterSystemParameters();
        void MoveTemplateToBeginning();
    }
}
