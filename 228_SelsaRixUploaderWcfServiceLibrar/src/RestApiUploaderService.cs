/*
 * Starts a Nancy self-hosted HTTP server on localhost at a port meant to stay the same across
 * runs. GetFreeTcpPort reads the last port from a local machine registry value and keeps it if no
 * active TCP connection or listener uses it. Otherwise it picks a system-assigned free port and
 * stores that instead. Init must run before Stop does anything, and setup failures are logged
 * rather than thrown.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using SelsaRix.InternalLogger;
using Microsoft.Win32;
using Nancy.Hosting.Self;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    public class RestApiUploaderService
    {
        #region Fields

        /// <summary>
        /// Null until Init builds the host; Stop relies on that through its null check.
        /// </summary>
        private static NancyHost nancyHost;

        #endregion Fields

        #region Public Methods

        public static void Init()
        {
            Log.Info("RestApiUploaderService.Init(). Setting up rest api server.");
            try
            {
                var port = GetFreeTcpPort();
                Log.Info("RestApiUploaderService.Init(). Resolve tcp port '{0}' for rest server.", port);

                nancyHost = new NancyHost(new Uri[]
                {
                    new Uri(string.Format("http://localhost:{0}", port))
                });

                nancyHost.Start();
            }
            catch (Exception ex)
            {
                // Errors from port resolution or from starting the host end here, so the caller
                // keeps running without the REST server.
                Log.Error("RestApiUploaderService.Init(). Failed to set up rest api server. Message '{0}'", ex.Message);
            }
        }

        public static void Stop()
        {
            nancyHost?.Stop();
        }

        #endregion Public Methods

        #region Methods

        private static int GetFreeTcpPort()
        {
            Log.Info("RestApiUploaderService.GetFreeTcpPort(). Attempting to get free tcp port.");
            var defaultPort = 9664;
            var portFromRegistry = ReadPortFromTheRegistry();
            // -1 means the value could not be read, which includes a missing key or value.
            // Example: on a first run with 9664 unused, 9664 is stored and returned; if a later
            // run finds 9664 taken, a system-chosen port replaces it in the registry.
            if (portFromRegistry == -1)
            {
                Log.Info("RestApiUploaderService.GetFreeTcpPort(). Port does not yet exist in registry.");
                var port = IsPortOpen(defaultPort) ? defaultPort : GetOpenPort();
                WritePortIntoRegistry(port);
                Log.Info("RestApiUploaderService.GetFreeTcpPort(). Resolved port '{0}'.", port);
                return port;
            }
            if(!IsPortOpen(portFromRegistry))
            {
                Log.Info("RestApiUploaderService.GetFreeTcpPort(). Previous port is not available.");
                portFromRegistry = GetOpenPort();
                WritePortIntoRegistry(portFromRegistry);
                Log.Info("RestApiUploaderService.GetFreeTcpPort(). New port is '{0}'.", portFromRegistry);
            }
            return portFromRegistry;
        }

        private static int GetOpenPort()
        {
            // Port 0 makes the operating system assign a free port; the listener is stopped at
            // once so that port is released for the NancyHost to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Returns true when the port is free: no active TCP connection has it as its local port,
        /// and no listener is bound to it on any local address.
        /// </summary>
        private static bool IsPortOpen(int port)
        {
            bool isAvailable = true;

            // Evaluate current system tcp connections. This is the same information provided
            // by the netstat command line application, just in .Net strongly-typed object
            // form.  We will look through the list, and if our port we would like to use
            // in our TcpClient is occupied, we will set isAvailable to false.
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();

            foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
            {
                if (tcpi.LocalEndPoint.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }

            // Listeners are checked separately because a bound port with no connection yet shows
            // up only here.
            foreach (IPEndPoint endPoint in ipGlobalProperties.GetActiveTcpListeners())
            {
                if (endPoint.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }

            return isAvailable;
        }

        private static int ReadPortFromTheRegistry()
        {
            try
            {
                // The 64-bit registry view makes a 32-bit process read the same key a 64-bit one
                // does.
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey selsaRix = hklm.OpenSubKey(@"SOFTWARE\SelsaRix\SelsaRixWindowsService", false))
                {
                    // A missing key gives a null selsaRix, and a missing or non-integer value
                    // fails the cast; both throw into the catch and yield -1.
                    return (int)selsaRix.GetValue("SelsaRix_Port");
                }
            }
            catch(Exception ex)
            {
                Log.Error("RestApiUploaderService.WritePortIntoRegistry(). Failed to read port from registry, message '{0}'", ex.Message);
            }
            return -1;
        }

        private static void WritePortIntoRegistry(int port)
        {
            try
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey selsaRix = hklm.OpenSubKey(@"SOFTWARE\SelsaRix\SelsaRixWindowsService", true))
                {
                    selsaRix.SetValue("SelsaRix_Port", port);
                }
            }
            catch (Exception ex)
            {
                Log.Error("RestApiUploaderService.WritePortIntoRegistry(). Failed to write port into registry, message '{0}'", ex.Message);
            }
        }

        #endregion Methods
    }
}
