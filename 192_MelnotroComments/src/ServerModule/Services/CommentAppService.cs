using System;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Services;
using RT_ClientServerInterface;
using Rt_EDMS;

namespace Melnotro.Comments.ServerModule.Services
{
    /// <summary>
    /// The comments plug-in's view of the host's connections: the portal's sign-in and sign-out and
    /// operator, the design server's connection, its notification channel and its workspaces, each
    /// raised from the host's notifications; the server's pushed text messages go to the handler
    /// registered for them.
    /// </summary>
    internal class CommentAppService : ICommentAppService, IDisposable
    {
        private readonly DXP.SystemNotificationHandler systemHandler;
        private readonly DXP.PortalNotificationHandler portalHandler;
        private readonly DXP.FilteredNotificationHandler<IDXPServer_Notification> serverHandler;
        private MessageHandler messageHandler;

        public event EventHandler<ConnectionChangedArgs> PortalConnectionChanged;
        public event EventHandler<ConnectionChangedArgs> ServerConnectionChanged;
        public event EventHandler<OperatorChangedArgs> OperatorChanged;
        public event EventHandler<ConnectionChangedArgs> NotificationServiceConnectionChanged;
        public event EventHandler WorkspacesLoaded;

        public CommentAppService()
        {
            systemHandler = new DXP.SystemNotificationHandler(OnSystemNotification);
            portalHandler = new DXP.PortalNotificationHandler(OnPortalNotification);
            serverHandler = new DXP.FilteredNotificationHandler<IDXPServer_Notification>(OnServerNotification);
            DXP.GlobalVars.Client.RegisterNotificationHandler(systemHandler);
            DXP.GlobalVars.Client.RegisterNotificationHandler(portalHandler);
            DXP.GlobalVars.Client.RegisterNotificationHandler(serverHandler);
        }

        public void RegisterNotificationHandlerForServer(Func<string, bool> messageHandler)
        {
            var manager = DXP.Edms.GetDxpServerManager();
            if (this.messageHandler != null)
                manager?.UnRegisterTextMessageHandler(this.messageHandler);
            this.messageHandler = new MessageHandler(messageHandler);
            manager?.RegisterTextMessageHandler(this.messageHandler);
        }

        private void OnSystemNotification(ISystemNotification notification)
        {
            switch (((INotification)notification).GetCode())
            {
                case RT_ClientServerInterface.Consts.cDXPServerConnected:
                    ServerConnectionChanged?.Invoke(this, new ConnectionChangedArgs(true));
                    break;
                case RT_ClientServerInterface.Consts.cDXPServerDisconnected:
                    ServerConnectionChanged?.Invoke(this, new ConnectionChangedArgs(false));
                    break;
                case RT_ClientServerInterface.Consts.cEdmsVaultsUpdated:
                    WorkspacesLoaded?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        private void OnPortalNotification(IPortalNotification notification)
        {
            switch (notification.GetCode())
            {
                case RT_ClientServerInterface.Consts.cLoggedIn:
                    PortalConnectionChanged?.Invoke(this, new ConnectionChangedArgs(true));
                    break;
                case RT_ClientServerInterface.Consts.cLoggedOut:
                    PortalConnectionChanged?.Invoke(this, new ConnectionChangedArgs(false));
                    break;
                case RT_ClientServerInterface.Consts.cRetrievedOperator:
                    OperatorChanged?.Invoke(this, new OperatorChangedArgs());
                    break;
            }
        }

        private void OnServerNotification(IDXPServer_Notification notification)
        {
            switch (notification.GetNotificationCode())
            {
                case RT_ClientServerInterface.Consts.cEDMS_DXPServer_NotificationServiceConnected:
                    NotificationServiceConnectionChanged?.Invoke(this, new ConnectionChangedArgs(true));
                    break;
                case RT_ClientServerInterface.Consts.cEDMS_DXPServer_NotificationServiceDisconnected:
                    NotificationServiceConnectionChanged?.Invoke(this, new ConnectionChangedArgs(false));
                    break;
            }
        }

        public void Dispose()
        {
            systemHandler.Dispose();
            portalHandler.Dispose();
            serverHandler.Dispose();
            if (messageHandler != null)
                DXP.Edms.GetDxpServerManager()?.UnRegisterTextMessageHandler(messageHandler);
        }

        /// <summary>The server's pushed text messages, handed to the registered handler.</summary>
        private class MessageHandler : IEDMS_TextMessageHandler
        {
            private readonly Func<string, bool> handler;

            public MessageHandler(Func<string, bool> handler)
            {
                this.handler = handler;
            }

            public bool HandleMessage(string argMessage) => handler(argMessage);
        }
    }
}
