/*
 * Exposes the variant dialog to COM callers: each call to the factory method returns a new dialog
 * provider, and no state is shared between calls.
 */
using System.Runtime.InteropServices;
using Melnotro.WorkspaceManager.UI.Providers;
namespace Melnotro.WorkspaceManager.UI
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Factory : RT_Workspace.IWorkspaceManagerUIFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        public RT_Workspace.IEditComponentVariantDialog CreateEditComponentVariantDialog()
        {
            return new EditComponentVariantDialogProvider();
        }
    }
}
