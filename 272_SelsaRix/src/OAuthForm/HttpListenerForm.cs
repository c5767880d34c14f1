/*
 * Waits for an OAuth redirect on a local HTTP listener while showing a status window. The
 * constructor starts listening on the storage's redirect address. When the form loads, a
 * background task opens the provider's authorization page in the system browser and blocks until a
 * request arrives that carries the random state created for this form. Requests with any other
 * state get a 400 reply and are skipped, while the matching one gets a short HTML page and its
 * address goes to OnHttpRequestReceived. Closing the form closes the listener.
 */
using System;
using System.Net;
using System.Windows.Forms;
using SelsaRix.OAuthForm.Models;
using System.Text;
using System.Diagnostics;
using System.Web;
using System.Security.Cryptography;

namespace SelsaRix.OAuthForm
{
    public partial class HttpListenerForm : Form
    {
        private HttpListener _listener;
        private CloudStorage _storage;
        /// <summary>
        /// Generated once per form instance and appended to the authorization URL; every incoming
        /// redirect is compared against this same value.
        /// </summary>
        private readonly string _state = CreateState();

        /// <summary>
        /// Invoked synchronously from the background task, not the UI thread, with the full address
        /// of the accepted request.
        /// </summary>
        public Action<Form, Uri> OnHttpRequestReceived;

        public HttpListenerForm(CloudStorage storage)
        {
            InitializeComponent();

            _storage = storage;

            label1.Text = string.Format("We are waiting for autorization from {0}...", storage.Type);
            string redirectUrl = storage.OAuthRedirect;
            // HttpListener prefixes must end with a slash, so a redirect ending in /SelsaRix is
            // registered as /SelsaRix/.
            if (!redirectUrl.EndsWith("/"))
            {
                redirectUrl += "/";
            }

            _listener = new HttpListener();
            _listener.Prefixes.Add(redirectUrl);
            // Listening begins here, before the form loads, so a prefix that cannot be registered
            // throws out of the constructor.
            _listener.Start(); //should complete without exceptions
        }

        private void Authorize()
        {

            // OAuthUrl already contains a query string, so the state is joined with an ampersand.
            string authUrl = string.Format("{0}&state={1}", _storage.OAuthUrl, _state);
            // Mono cannot pass a URL to the desktop (Process.Start(url) fails there); xdg-open does.
            Process.Start(Type.GetType("Mono.Runtime") != null ? new ProcessStartInfo("xdg-open", "\"" + authUrl + "\"") : new ProcessStartInfo(authUrl));
            HttpListenerContext context = _listener.GetContext();
            // Stray requests, such as a favicon fetch or a redirect from an earlier attempt, are
            // answered with 400 and closed, and the loop waits for the next request until the
            // state matches.
            while (!HasExpectedState(context.Request.Url))
            {
                context.Response.StatusCode = 400;
                context.Response.Close();
                context = _listener.GetContext();
            }
            HttpListenerResponse response = context.Response;

            //Give back response for browser ("sucess" page)
            string buildHttpResponce = string.Format("<html><head><meta http-equiv='refresh' content='1;url=https://www.vendor.example'></head><body>Please return to the app.</body></html>");
            byte[] buffer = Encoding.UTF8.GetBytes(buildHttpResponce);
            response.ContentLength64 = buffer.Length;
            var output = response.OutputStream;
            output.Write(buffer, 0, buffer.Length);
            output.Close();
            // Read after the reply has been written, so the browser has its page before
            // subscribers handle the code.
            var url = context.Request.Url;
            
            //Pass it to subscribers sync
            if (OnHttpRequestReceived != null)
                OnHttpRequestReceived(this, url);
        }

        /// <summary>
        /// Fills 32 bytes from the cryptographic generator and writes them as hex without dashes,
        /// giving a 64-character uppercase string.
        /// </summary>
        private static string CreateState()
        {
            var bytes = new byte[32];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        /// <summary>
        /// Accepts a URL only when its query, or the query nested inside a "response" parameter,
        /// has a state equal to this form's value under ordinal comparison; a null URL or a missing
        /// state fails.
        /// </summary>
        private bool HasExpectedState(Uri url)
        {
            if (url == null)
                return false;
            var query = HttpUtility.ParseQueryString(url.Query);
            var nested = query.Get("response");
            if (!string.IsNullOrWhiteSpace(nested))
                query = HttpUtility.ParseQueryString(nested);
            return string.Equals(query.Get("state"), _state, StringComparison.Ordinal);
        }

        private void HttpListenerForm_Load(object sender, EventArgs e)
        {
            // Runs Authorize off the UI thread so the blocking GetContext call doesn't freeze the
            // window.
            new System.Threading.Tasks.Task(Authorize).Start();
        }

        private void HttpListenerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _listener.Close();
        }
    }
}
