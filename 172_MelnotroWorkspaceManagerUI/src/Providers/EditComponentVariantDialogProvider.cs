/*
 * Runs the variant dialog modally for a COM caller. It builds a view model from the library link,
 * the current variation kind, the test component and the link-only flag, then shows the window.
 * Only when the window is accepted does it write the chosen variation kind back through the ref
 * parameter.
 */
using System.Runtime.InteropServices;
using Melnotro.WorkspaceManager.UI.Views;
using Melnotro.WorkspaceManager.UI.ViewModels;

namespace Melnotro.WorkspaceManager.UI.Providers
{
    internal class EditComponentVariantDialogProvider : RT_Workspace.IEditComponentVariantDialog
    {
        #region Public Methods
        [return: MarshalAs(UnmanagedType.I1)]
        public bool Run([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IComponentLibraryLink argLibraryLink, ref RT_Workspace.TVariationKind argVariationKind, [In, MarshalAs(UnmanagedType.Interface)] object argTestSchComp, [MarshalAs(UnmanagedType.I1)] bool argLibLinkOnly)
        {
            // A test component that is not an ISch_Component becomes null through the as cast,
            // which makes the view model skip the pin check.
            EditComponentVariantDialogViewModel editVariantControl = new EditComponentVariantDialogViewModel(argLibraryLink, argVariationKind, argTestSchComp as Rt_Schematic.ISch_Component, argLibLinkOnly);
            EditComponentVariantDialog editVariantDialog = new EditComponentVariantDialog { DataContext = editVariantControl };
            if (editVariantDialog.ShowDialog().Value)
            {
                argVariationKind = editVariantControl.VariationKind;
                return true;
            }
            return false;
        }
        #endregion
    }
}
