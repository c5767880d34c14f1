using System.ComponentModel.Composition;
using RT_ClientServerInterface;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The view model of a revision aspect (a tab of the selected revision's details): the vault,
    /// item and revision the explorer last handed to it, and their GUIDs; its name (the aspect GUID its
    /// factory was asked for), the frame whose summary it tells of changes, and its summary texts.
    /// </summary>
    public abstract class RevisionAspectViewModelBase : AspectViewModelBase, IPartImportsSatisfiedNotification
    {
        public string AspectName { get; set; }

        private IExternalFormHolder parentWindow;

        /// <summary>The holder the aspect's form is shown in (the host hands it to the form).</summary>
        public IExternalFormHolder ParentWindow
        {
            get => parentWindow;
            set => Set(ref parentWindow, value);
        }

        /// <summary>The revision details frame, when the aspect is shown in one (its holder is the frame).</summary>
        public IRevisionDetailsFrame RevisionDetailsFrame => ParentWindow as IRevisionDetailsFrame;

        private BaseRevisionAspectWpfFormAdapter broadcaster;

        /// <summary>The form that shows the aspect to the host.</summary>
        public BaseRevisionAspectWpfFormAdapter Broadcaster
        {
            get => broadcaster;
            set => Set(ref broadcaster, value);
        }

        public IEDMS_Vault Vault { get; private set; }
        public IULB_Item Item { get; private set; }
        public IULB_ItemRevision Revision { get; private set; }

        public string VaultID { get; private set; }
        public string ItemID { get; private set; }
        public string RevisionID { get; private set; }

        public virtual void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            Vault = vault;
            Item = item;
            Revision = revision;
            VaultID = vault?.GetVaultGUID();
            ItemID = item?.GetGUID();
            RevisionID = revision?.GetGUID();
        }

        /// <summary>Called once the composition has filled the view model's imports.</summary>
        public virtual void OnSatisfyImports()
        {
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied() => OnSatisfyImports();

        /// <summary>The parameters the explorer hands the aspect with its state (its own text form).</summary>
        public virtual void SetStateParameters(string value)
        {
        }

        /// <summary>The aspect's name in the revision's summary.</summary>
        protected virtual string AspectSummaryName => AspectName;

        /// <summary>A notification the host broadcast to the explorer.</summary>
        public virtual void ReceiveNotification(object argNotification)
        {
        }

        /// <summary>Tells the revision details frame (when the aspect is in one) that its summary changed.</summary>
        protected void UpdateFrameSummary() => RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(AspectName);

        public virtual string GetSummaryString() => GetNoSummaryString();

        public virtual string GetRetrievingSummaryString() => string.Empty;

        public virtual string GetNoSummaryString() => string.Empty;
    }
}
