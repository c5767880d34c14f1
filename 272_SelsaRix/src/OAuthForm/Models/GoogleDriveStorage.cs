/*
 * Loads the GoogleDrive OAuth settings from an embedded Base64 JSON string, then fills a
 * placeholder in the redirect with a loopback port that is free at that moment. It reports the
 * GoogleDrive type and opts out of the embedded browser, so Program starts the listener form on
 * that redirect.
 */
using System;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using System.Net;
using System.Net.Sockets;

namespace SelsaRix.OAuthForm.Models
{
    class GoogleDriveStorage : CloudStorage
    {
        #region Constructors

        public GoogleDriveStorage()
            : base()
        {
            Configuration = Utils.DeserializeJSON<OAuthConfiguration>(Utils.Base64Decode("BASE64_GOOGLE_DRIVE_OAUTH_CONFIGURATION"));
            // The stored redirect is used as a format string, so a "{0}" in it becomes the port
            // number, chosen when this object is constructed.
            Configuration.OAuthRedirect = string.Format(Configuration.OAuthRedirect, GetRandomUnusedPort());
        }

        #endregion

        #region Public Methods

        #region Public Properties

        public override EStorageType Type { get { return EStorageType.GoogleDrive; } }
        public override bool IsIESupported
        {
            get
            {
                return false;
            }
        }
        #endregion

        #endregion
        #region Private

        private string GetRandomUnusedPort()
        {
            return FreeTcpPort().ToString() ;
        }
        /// <summary>
        /// Binding to port 0 on loopback lets the OS assign a free port, which is read and then
        /// released right away.
        /// </summary>
        int FreeTcpPort()
        {
            TcpListener tcpListener = new TcpListener(IPAddress.Loopback,0);
            tcpListener.Start();
            int port = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            tcpListener.Stop();
            return port;
        } 
        #endregion

    }
}
