using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Host commands the workspace manager runs without user interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDelphiCommands
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoCommand_CloseObject([MarshalAs(UnmanagedType.IUnknown)] object argSender, [MarshalAs(UnmanagedType.BStr)] ref string argParameters);

        // Opens a managed project without dialogs: fetches it into its working copy and answers the
        // project file, whether the project is still empty, and the reason when it fails.
        [return: MarshalAs(UnmanagedType.I1)]
        bool ManagedProjectOpenNoUI([MarshalAs(UnmanagedType.BStr)] string argManagedProjectGUID, [MarshalAs(UnmanagedType.BStr)] string argSubjectGUID, [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argProjectName, [MarshalAs(UnmanagedType.BStr)] string argProjectType, [MarshalAs(UnmanagedType.BStr)] string argRepositoryPath, [MarshalAs(UnmanagedType.BStr)] string argWorkingCopyDir, [MarshalAs(UnmanagedType.Interface)] RT_VcsInterfaces.IVcsDesignVault argDesignVault, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argParameters, Rt_EDMS.TManagedProjectSource argSource, [MarshalAs(UnmanagedType.I1)] bool argSilent, [MarshalAs(UnmanagedType.BStr)] out string argProjectFile, [MarshalAs(UnmanagedType.I1)] out bool argIsEmptyProject, [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);
    }
}
