using System;
using VaultExplorer.Aspect.Interfaces;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Entities.SDK.RevisionEntities
{
    /// <summary>
    /// The frame a revision's aspects are shown in, as the explorer's presenter keeps it: an
    /// aspect's summary being retrieved or changed, an aspect asked to show, and the aspects'
    /// notifications taken to its manager.
    /// </summary>
    public class RevisionDetailsFrame : IRevisionDetailsFrame, INotificationTransmiter
    {
        private IVEN_Manager notificationManager;

        public event EventHandler<string> OnRetrievingAspectSummary;

        public event EventHandler<string> OnUpdateAspectSummary;

        public event EventHandler<string> OnShowAspect;

        public event EventHandler<IVaultExplorerNotification> OnNotification;

        public void SetOnSummaryFrame_RetrievingAspectSummary(string aspectName) => OnRetrievingAspectSummary?.Invoke(this, aspectName);

        public void SetOnSummaryFrame_UpdateAspectSummary(string aspectName) => OnUpdateAspectSummary?.Invoke(this, aspectName);

        /// <summary>Asks the revision details to show the aspect of that name.</summary>
        public void ShowAspect(string aspectName) => OnShowAspect?.Invoke(this, aspectName);

        public void SetNotificationManager(IVEN_Manager argNotificationManager) => notificationManager = argNotificationManager;

        public void TransmitToManager(IVaultExplorerNotification argNotification) => notificationManager?.ReceiveNotification(argNotification);

        public void TransmitToSubscribers(IVaultExplorerNotification argNotification) => OnNotification?.Invoke(this, argNotification);
    }
}
