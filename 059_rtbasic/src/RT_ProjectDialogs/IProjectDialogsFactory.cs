/*
 * Declares a COM factory with thirteen parameterless creation methods, one for each project dialog
 * interface. Each method returns the new dialog as a COM interface pointer. For the dialogs
 * declared in this namespace, callers then drive the returned object through its own Run method,
 * passing any parameters there rather than to the factory.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B36466FC-4307-4B3B-A40D-CB3AB6243883")]
    public interface IProjectDialogsFactory
    {
        /// <summary>
        /// Because the interface derives from IUnknown, each creation method's vtable slot follows
        /// declaration order. Reordering methods or inserting one in the middle breaks existing
        /// native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOpenProjectDialog CreateOpenProjectDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IChooseProjectDialog CreateChooseProjectDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMakeAvailableOnServerProjectDialog CreateMakeAvailableOnServerProjectDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsMigrationConfirmDialog CreateVcsMigrationConfirmDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICreateProjectDialog CreateCreateProjectDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICloneProjectDialog CreateCloneProjectDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShareProjectDialog CreateShareProjectDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerConnectionDialog CreateServerConnectionDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IConfirmSaveDocumentsDialog CreateConfirmSaveDocumentsDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectExternalFilesDialog CreateProjectExternalFilesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOperationResultDialog CreateOperationResultDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDuplicatedProjectFilesDialog CreateDuplicatedProjectFilesDialog();
        /// <summary>
        /// New creation methods must go after this one so that the existing slots stay where they
        /// are.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOpenSolutionDialog CreateOpenSolutionDialog();
    }
}
