/*
 * Turns host notifications into typed .NET events for the design-reuse code. The constructor
 * creates four host handler objects (system, portal, EDM and document) and registers each with the
 * global host client at once, so events can fire as soon as construction finishes. Each handler
 * filters by notification code and raises the matching event, ignoring other codes. Disposal,
 * explicit or from the finalizer, disposes the four handlers at most once.
 */
using System;
using System.Collections.Generic;

using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using DXP;
using RT_ClientServerInterface;
using CustomApp;

namespace Melnotro.DesignReuse.ServerModule.Services
{
    public class NotificationService : INotificationService, IDisposable
    {
        /// <summary>
        /// Content types counted as reuse items: an added data item raises ItemReleased only when
        /// its content type is in this set. The default comparer is ordinal and case-sensitive, so
        /// the host must report these exact upper-case strings.
        /// </summary>
        private readonly HashSet<string> reuseItemContentTypeGuids = new HashSet<string>()
        {
            "E9AD78C4-DF30-4278-A945-7C2E422802EA",
            "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2",
            "CC117CB3-AF0B-42E0-B518-02199C8E4578",
            "CB55DA5A-E317-11DF-B822-12313F0024A2",
        };

        /// <summary>
        /// Kept in fields so Dispose(bool) can dispose them later.
        /// </summary>
        private readonly DXP.SystemNotificationHandler systemHandler;
        private readonly DXP.PortalNotificationHandler portalHandler;
        private readonly DXP.EdmNotificationHandler edmHandler;
        private readonly DXP.DocumentNotificationHandler documentHandler;
        /// <summary>
        /// Set after the first disposal so later calls return early.
        /// </summary>
        private bool disposed;

        public event EventHandler<ConnectionChangedEventArgs> ServerConnectionChanged;
        public event EventHandler<ConnectionChangedEventArgs> PortalConnectionChanged;
        public event EventHandler<ReuseItemChangedEventArgs> ItemReleased;
        public event EventHandler<ReuseItemChangedEventArgs> ItemsDeleted;
        public event EventHandler<EventArgs> DocumentActivating;

        public NotificationService()
        {
            systemHandler = new DXP.SystemNotificationHandler(SystemNotificationHandler);
            RegisterHandler(systemHandler);

            portalHandler = new DXP.PortalNotificationHandler(PortalNotificationHandler);
            RegisterHandler(portalHandler);

            edmHandler = new DXP.EdmNotificationHandler(EDMNotificationHandler);
            RegisterHandler(edmHandler);

            documentHandler = new DXP.DocumentNotificationHandler(DocumentNotificationHandler);
            RegisterHandler(documentHandler);
        }

        ~NotificationService()
        {
            Dispose(false);
        }

        private void EDMNotificationHandler(IEDM_Notification argNotification)
        {
            var code = argNotification.GetCode();
            // Read for every EDM code, although only the add case uses it.
            var contentTypeGuid = argNotification.GetContentTypeGUID();
            switch (code)
            {
                case (int)EdmEventCode.AddDataItem:
                    {
                        // A null content type, or one outside the set, raises nothing.
                        if (contentTypeGuid != null && reuseItemContentTypeGuids.Contains(contentTypeGuid))
                        {
                            var previewGuid = argNotification.GetDItemGUID();
                            // The single data item GUID is sent as a one-element array.
                            ItemReleased?.Invoke(this, ReuseItemChangedEventArgs.CreateAddOrUpdateArgs(new[] { previewGuid }));
                        }

                        break;
                    }
                case (int)EdmEventCode.EditDeleteDocumentItem:
                    {
                        // Several deleted items arrive as one GUID string joined by '|'. For
                        // example "a|b" becomes two entries. A null string leaves guids null, and
                        // the delete args are built from null.
                        var guids = argNotification.GetDItemGUID()?.Split('|');
                        ItemsDeleted?.Invoke(this, ReuseItemChangedEventArgs.CreateDeleteArgs(guids));

                        break;
                    }
            }
        }

        private void PortalNotificationHandler(IPortalNotification notification)
        {
            // Connect maps to true and disconnect to false; other portal codes raise nothing.
            switch (notification.GetCode())
            {
                case (int)PortalEventCode.PortalConnect:
                    RaisePortalConnectionChanged(true);
                    break;
                case (int)PortalEventCode.PortalDisconnect:
                    RaisePortalConnectionChanged(false);
                    break;
            }
        }

        private void RaisePortalConnectionChanged(bool isConnected)
        {
            PortalConnectionChanged?.Invoke(this, new ConnectionChangedEventArgs(isConnected));
        }

        private void SystemNotificationHandler(ISystemNotification argNotification)
        {
            // Same mapping as the portal handler, raising ServerConnectionChanged instead.
            switch (argNotification.GetCode())
            {
                case (int)SystemEventCode.ServerConnectStatusChanged:
                    RaiseServerConnectionChanged(true);
                    break;
                case (int)SystemEventCode.ServerDisconnectStatusChanged:
                    RaiseServerConnectionChanged(false);
                    break;
            }
        }

        private void DocumentNotificationHandler(IDocumentNotification argNotification)
        {
            // Only document activation is forwarded, with empty event args.
            if (argNotification.GetCode() == (int)DocumentEventCode.DocumentActivate)
            {
                DocumentActivating?.Invoke(this, EventArgs.Empty);
            }
        }
        
        private void RaiseServerConnectionChanged(bool isConnected)
        {
            ServerConnectionChanged?.Invoke(this, new ConnectionChangedEventArgs(isConnected));
        }

        private void RegisterHandler(INotificationHandler handler)
        {
            // Dereferences the client in DXP.GlobalVars, so that client must already be set when
            // this service is constructed.
            DXP.GlobalVars.Client.RegisterNotificationHandler(handler);
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // The disposing flag is not read, so the handlers are disposed on the explicit path
            // and on the finalizer path alike.
            portalHandler?.Dispose();
            systemHandler?.Dispose();
            edmHandler?.Dispose();
            documentHandler?.Dispose();

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer is skipped, since its work is already done.
            GC.SuppressFinalize(this);
        }
    }
}
