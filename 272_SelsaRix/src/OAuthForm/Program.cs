/*
 * Runs one OAuth sign-in for the storage named after a "-storage" argument and prints the result
 * to standard output. It finds the provider by matching that name against the type of each
 * concrete CloudStorage subclass, then shows either the embedded browser form or the local
 * listener form. Both forms send redirect addresses to one handler, which reads an error, an
 * access token or an authorization code from the fragment or the query. Success prints "OK:" plus
 * Base64-encoded JSON and failure prints "ERROR:" plus a message, and then the message loop is
 * told to exit.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Web;
using SelsaRix.OAuthForm.Models;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;

namespace SelsaRix.OAuthForm
{
    static class Program
    {
        static CloudStorage Storage
        {
            get;
            set;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            // Both the switch and its value are needed; with fewer arguments an error is printed
            // before any window exists.
            if (args.Length < 2)
            {
                SendErrorAndClose("Incorrect argument length");
                return;
            }

            // The loop stops one short of the end so args[++i] always exists, and only the first
            // "-storage" counts; for example "-storage Dropbox" selects Dropbox.
            for (int i = 0; i < args.Length - 1; i++)
            {
                if ("-storage".Equals(args[i]))
                {
                    Storage = GetStorageByName(args[++i]);
                    break;
                }
            }
            if (Storage == null || Storage.Type == EStorageType.Undefined)
            {
                SendErrorAndClose("Storage type is Undefined");
                return;
            }

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // This value decides the flow: the embedded browser for providers that allow it,
            // otherwise the listener with the system browser.
            if (Storage.IsIESupported)
            {
                BrowserForm form = new BrowserForm();
                form.Navigate(Storage.OAuthUrl);
                form.OnNavigated += OnNavigated;
                System.Windows.Forms.Application.Run(form);
            }
            else
            {
                HttpListenerForm form = new HttpListenerForm(Storage);
                form.OnHttpRequestReceived += OnNavigated;
                System.Windows.Forms.Application.Run(form);

            }
        }
        #region Private Methods

        /// <summary>
        /// Creates each non-abstract CloudStorage subclass in this assembly with its parameterless
        /// constructor and returns the first whose Type name equals the argument exactly, so
        /// "BoxCom" matches and "boxcom" does not; blank or unknown names give null.
        /// </summary>
        public static CloudStorage GetStorageByName(string storageName)
        {
            if (string.IsNullOrWhiteSpace(storageName))
                return null;
            
            foreach (var item in typeof(CloudStorage).Assembly.GetTypes().Where(t=>t.IsSubclassOf(typeof(CloudStorage)) && !t.IsAbstract).Select(t=>(CloudStorage)Activator.CreateInstance(t)))
            {
                if (storageName.Equals(item.Type.ToString()))
                    return item;
            }
            return null;
        }

        private static void SendResponceAndClose(CloudConfiguration cfg)
        {
            if (cfg == null)
            {
                SendErrorAndClose("Configuration retrieving error");
                return;
            }
            
            // Tags the tokens with the selected storage type before they are serialized.
            cfg.storage_type = Storage.Type;
            var json = Utils.ToJSON(cfg);
            json = Utils.Base64Encode(json);
            Console.WriteLine("OK:{0}", json);
            System.Windows.Forms.Application.Exit();
        }

        private static void SendErrorAndClose(string errorMessage)
        {
            Console.WriteLine("ERROR:{0}", errorMessage);
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// For an address with "#", the text after it is parsed; otherwise the text after "?" is
        /// used. With neither, IndexOf gives -1, Substring(0) keeps the whole address, and that is
        /// parsed.
        /// </summary>
        private static void OnNavigated(System.Windows.Forms.Form form, Uri uri)
        {
            var url = uri.ToString();

            var index = url.IndexOf('#');
            if (index <= 0)
                index = url.IndexOf('?');

            url = url.Substring(index + 1);

            if (string.IsNullOrWhiteSpace(url))
                return;

            var parcedQuery = HttpUtility.ParseQueryString(url);

            //recurseve parse query
            var encoded = parcedQuery.Get("response");
            // Some redirects wrap their parameters in a "response" value; when that is present,
            // the inner string is parsed instead of the outer query.
            if (!string.IsNullOrWhiteSpace(encoded))
                parcedQuery = HttpUtility.ParseQueryString(encoded);

            // A page with no parameters, such as an intermediate sign-in page, is ignored and the
            // window stays open.
            if (parcedQuery.Count == 0)
                return;

            // Checked in order: error, then access_token, then code; none of these checks returns
            // early.
            var error = parcedQuery.Get("error");
            if (!string.IsNullOrWhiteSpace(error))
                SendErrorAndClose(error);
            var accessToken = parcedQuery.Get("access_token");
            if (!string.IsNullOrWhiteSpace(accessToken))
                SendResponceAndClose(new CloudConfiguration() { access_token = accessToken });
            var codeToken = parcedQuery.Get("code");
            // The code is exchanged synchronously on the calling thread, and any exception from
            // the exchange is printed as an ERROR line.
            if (!string.IsNullOrWhiteSpace(codeToken))
            {
                try
                {
                    SendResponceAndClose(Storage.GetTokenByCode(codeToken));
                }
                catch (Exception ex)
                {
                    SendErrorAndClose(ex.Message);
                }
            }
        }

        #endregion
    }
}
