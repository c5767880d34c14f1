using System;
using DXP;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Source_Code.Views
{
    /// <summary>
    /// The explorer's panel view the host shows ("Vault Explorer"; no file of it is in the tree):
    /// the host's vault state handed to the panel's presenter.
    /// </summary>
    public class MainServerPanelView : ServerPanelView, IReleaseVaultPanelView
    {
        public MainServerPanelView(ServerPanelForm form, string viewName, string caption) : base(form, viewName, caption)
        {
        }

        public event EventHandler<VaultStateEventArg> OnSetVaultState;

        public event EventHandler<AspectUpdateEventArgs> OnActivateAspect;

        public event EventHandler OnGetStateSelected;

        public void SetState_Vault(bool argWait, string argVaultGUID, string argFocusFolderGUID, string argItemGUID = "", string argRevisionGUID = "",
            int argPageInFolder = 0, int argPageSize = 0, bool argFiltered = false)
        {
            OnSetVaultState?.Invoke(this, new VaultStateEventArg
            {
                Wait = argWait,
                VaultGUID = argVaultGUID,
                FocusFolderGUID = argFocusFolderGUID,
                ItemGUID = argItemGUID,
                RevisionGUID = argRevisionGUID,
                PageInFolder = argPageInFolder,
                PageSize = argPageSize,
                Filtered = argFiltered,
            });
        }

        /// <summary>Shows a revision aspect in the panel.</summary>
        public void SetState_ActivateAspect(string argAspectName) =>
            OnActivateAspect?.Invoke(this, new AspectUpdateEventArgs { AspectName = argAspectName });

        /// <summary>The state the explorer selected, "Name=Value|..." (VaultGUID, FolderGUID, ItemGUID, RevisionGUID ...).</summary>
        public string StateSelected { get; set; }

        /// <summary>The explorer's selection, brought up to date first.</summary>
        public string GetState_Selected()
        {
            OnGetStateSelected?.Invoke(this, EventArgs.Empty);
            return StateSelected;
        }
    }
}
