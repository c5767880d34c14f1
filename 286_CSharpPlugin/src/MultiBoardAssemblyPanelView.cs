/*
 * Keeps a content selector up to date for a document panel by asking the promotion service to
 * refresh it when certain client notifications arrive. The constructor registers a system handler
 * and a view handler with the global client. Both handlers funnel into UpdateContent, and view
 * notification code 7 unregisters both of them. Init performs the first refresh. Visible follows
 * the parent window lifecycle callbacks rather than any drawing state.
 */
using System;
using DXP;
using MultiBoardAssembly.DocumentPanel.Contracts;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    public class MultiBoardAssemblyPanelView : ServerDocumentPanelView, IDisposable
    {
        public const string ConfigurationPanelId = "MultiBoardAssemblyConfigurationView";
        public const string TreePanelId = "MultiBoardAssemblyPanelView";

        protected readonly INotificationHandler SystemHandler;
        protected readonly INotificationHandler ViewHandler;
        protected readonly IMBAPromotionService MbaPromotionService;
        protected readonly IContentSelector ContentSelector;

        /// <summary>
        /// Set by ParentWindowCreated and cleared by ParentWindowDestroyed, so Visible is true only
        /// between those two callbacks.
        /// </summary>
        private bool panelCreated;

        public MultiBoardAssemblyPanelView(MultiBoardAssemblyPanelForm panelForm, string panelId, IServerDocument document, IMBAPromotionService mbaPromotionService,
            IContentSelector contentSelector)
            : base(panelForm, panelId, document)
        {
            MbaPromotionService = mbaPromotionService;
            ContentSelector = contentSelector;
            PanelId = panelId;
            // The handler instances are kept in readonly fields so that exactly these objects can
            // be passed to UnregisterNotificationHandler later.
            SystemHandler = new SystemNotificationHandler(HandleSystemNotification);
            GlobalVars.Client.RegisterNotificationHandler(SystemHandler);

            ViewHandler = new ViewNotificationHandler(HandleViewNotification);
            GlobalVars.Client.RegisterNotificationHandler(ViewHandler);
        }

        public string PanelId { get; }

        public bool Visible => panelCreated;

        public void Init()
        {
            UpdateContent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the document reference happens only on the managed-dispose path and
                // before the base class runs its own disposal.
                OwnerDocument = null;
            }

            base.Dispose(disposing);
        }

        public override void ParentWindowCreated()
        {
            base.ParentWindowCreated();
            panelCreated = true;
        }

        public override void ParentWindowDestroyed()
        {
            base.ParentWindowDestroyed();
            panelCreated = false;
        }

        public void Release()
        {
        }

        private void UpdateContent()
        {
            // With no promotion service supplied, every refresh is silently skipped instead of
            // throwing.
            MbaPromotionService?.UpdateContentSelector(ContentSelector);
        }

        private void HandleSystemNotification(ISystemNotification argNotification)
        {
            var notificationCode = argNotification.GetCode();

            // Only system code 1 triggers a refresh; every other system code is ignored.
            if (notificationCode == 1)
            {
                UpdateContent();
            }
        }

        private void HandleViewNotification(IViewNotification argNotification)
        {
            switch (argNotification.GetCode())
            {
                case 7:
                    // After code 7 neither handler receives further notifications, so the selector
                    // stops refreshing.
                    GlobalVars.Client?.UnregisterNotificationHandler(SystemHandler);
                    GlobalVars.Client?.UnregisterNotificationHandler(ViewHandler);
                    break;
                // Codes 8, 10 and 18 all take the same refresh path, and any other view code falls
                // through with no effect.
                case 8:
                case 10:
                case 18:
                    UpdateContent();
                    break;
            }
        }
    }
}
