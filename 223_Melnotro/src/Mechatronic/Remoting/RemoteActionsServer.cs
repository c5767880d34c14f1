/*
 * Hosts a WCF service over net.tcp on port 4545 that forwards remote calls to an
 * IRemoteActionsService implementation held in a static property. StartServer stores the
 * implementation, builds the binding and host, and opens it. WCF creates RemoteActionsService
 * instances, which pass every member except IsActive through to the stored object. StopServer
 * aborts and disposes the host and clears it.
 */
using Melnotro.Designer.Mechatronic;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Sockets;
using System.Net;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Mechatronic.Remoting
{
    public static class RemoteActionsServer
    {
        /// <summary>
        /// Shared by all service instances. StartServer sets it before the host opens, so incoming
        /// calls can find it.
        /// </summary>
        public static IRemoteActionsService RemoteActions { get; set; }

        /// <summary>
        /// host for WCF Server
        /// </summary>
        public static ServiceHost Host { get; private set; }

        /// <summary>
        /// Return a local IP addresses which can run for the Server side to host
        /// </summary>
        /// <param name="addrTemplate">eg: "net.tcp://{0}:4545/mcga"</param>
        private static Uri[] GetServerAdresses(string addrTemplate)
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            var addresss = host.AddressList
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork) // ipv6 unsupported
                .Select(a => new Uri(string.Format(addrTemplate, a)))
                .ToArray();

            return addresss;
        }

        /// <summary>
        /// Server side start Service Host
        /// </summary>
        /// <param name="remoteActions"></param>
        /// <param name="addr"></param>
        public static void StartServer(IRemoteActionsService remoteActions, string addr)
        {
            RemoteActions = remoteActions;

            // Opening may take up to two minutes and closing up to one minute. A single send may
            // take up to thirty minutes. The service waits up to ten minutes for the next message
            // on a connection.
            var binding = new NetTcpBinding(); // NetTcpBinding instead of http
            binding.OpenTimeout = TimeSpan.FromSeconds(120);
            binding.CloseTimeout = TimeSpan.FromSeconds(60);
            binding.SendTimeout = TimeSpan.FromSeconds(1800);
            binding.ReceiveTimeout = TimeSpan.FromSeconds(600);
           
            var uri = new Uri(string.Format(CultureInfo.InvariantCulture, 
                "net.tcp://{0}:4545/MelnotroMechatronicRemoting", addr));

            var uris = new[] { uri };
            
            // The host receives the service type rather than an instance, so WCF creates
            // RemoteActionsService objects itself. They reach the implementation through the
            // static property.
            Host = new ServiceHost(typeof(RemoteActionsService), uris);
            Host.AddServiceEndpoint(typeof(IRemoteActionsService), binding, uri);

            // faults returned to the client carry no exception details
            Host.Description.Behaviors.Remove(typeof(ServiceDebugBehavior));
            // The existing debug behavior is removed first because the behavior collection is
            // keyed by type and rejects a second entry of the same type.
            Host.Description.Behaviors.Add(new ServiceDebugBehavior { IncludeExceptionDetailInFaults = false });

            // Host is assigned before Open, so if opening throws, StopServer can still abort and
            // dispose it.
            Host.Open();
        }

        /// <summary>
        /// Close the running host
        /// </summary>
        public static void StopServer()
        {
            if (Host == null)
                return;

            // Abort ends the host immediately without waiting for calls in progress. A host that
            // is already closed is only disposed.
            if (Host.State != CommunicationState.Closed)
                Host.Abort();

            ((IDisposable)Host).Dispose();
            // Clearing Host makes a repeated StopServer call return early.
            Host = null;
        }
    }

    public class RemoteActionsService : IRemoteActionsService
    {
        public bool IsActive()
        {
            // Answers locally and does not use RemoteActions, so it works even when that property
            // is null.
            return true;
        }

        public bool Login(string serverName, string userName, string password)
        {
            // This and the members below pass arguments and results straight through. If
            // RemoteActions is null, they throw NullReferenceException.
            return RemoteActionsServer.RemoteActions.Login(serverName, userName, password);
        }

        public bool InitialPull(string serverProjectName)
        {
            return RemoteActionsServer.RemoteActions.InitialPull(serverProjectName);
        }

        public List<string> Pull()
        {
            return RemoteActionsServer.RemoteActions.Pull();
        }

        public void Push(string commentText)
        {
            RemoteActionsServer.RemoteActions.Push(commentText);
        }

        public bool CloseCurrent()
        {
            return RemoteActionsServer.RemoteActions.CloseCurrent();
        }

        public void Logout()
        {
            RemoteActionsServer.RemoteActions.Logout();
        }

        public List<string> GetLastErrors()
        {
            return RemoteActionsServer.RemoteActions.GetLastErrors();
        }

        public bool ApplyChanges()
        {
            return RemoteActionsServer.RemoteActions.ApplyChanges();
        }

        public void EnableCopper()
        {
            RemoteActionsServer.RemoteActions.EnableCopper();
        }

        public void EnableVias()
        {
            RemoteActionsServer.RemoteActions.EnableVias();
        }
    }
}
