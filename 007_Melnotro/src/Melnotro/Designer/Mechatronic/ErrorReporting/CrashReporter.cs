/*
 * Builds a plain-text crash report from an exception plus caller-supplied product information,
 * comment and report text, and uploads it as a file in a multipart form post. SendReport assembles
 * the text on the calling thread and hands it to SendToServer on a thread-pool task. The caller
 * therefore never waits for the upload, and exceptions from the upload never reach it. Errors
 * while assembling the text are swallowed.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer;
using System.IO;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    public class CrashReporter
    {
        #region Constants
        private const string AttachmentURL = "https://crash-reports.example/Issues/_UploadAttachment.asp";
        #endregion Constants

        public static void SendReport(Exception e, string productInformation, string reportText, string comment)
        {
            // A null exception sends nothing.
            if (e == null)
                return;

            try
            {
                string exceptionMessage = ReportHelper.GetExceptionMessage(e);

                // format the exception text message
                StringBuilder sb = new StringBuilder();

                // .log data
                sb.Append(exceptionMessage);
                sb.Append(Environment.NewLine);

                // Additional user info
                sb.Append("--- User Report ---");
                sb.Append(Environment.NewLine);
                sb.Append(productInformation);
                sb.Append(Environment.NewLine);
                sb.Append(comment);
                sb.Append(Environment.NewLine);
                sb.Append("-------------------");
                sb.Append(Environment.NewLine);
                sb.Append(reportText);

                // send the report to the server (asynchronously)
                Task.Run(() => SendToServer(sb.ToString()));
            }
            catch
            {
            }
        }

        private static void SendToServer(string reportContent)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.Proxy = ClientUtils.GetClientWebProxy(AttachmentURL, null);

            // Passing true makes the client dispose the handler along with itself.
            using (HttpClient client = new HttpClient(clientHandler, true))
            {
                client.DefaultRequestHeaders.Add("User-Agent", "Melnotro Designer");
                string fileName = Guid.NewGuid().ToString("B") + "_Contents.txt";

                using (MultipartFormDataContent form = new MultipartFormDataContent())
                {
                    form.Add(new StringContent(fileName), "FileName");

                    // ASCII encoding replaces every non-ASCII character in the report with '?'.
                    MemoryStream ms = new MemoryStream(Encoding.ASCII.GetBytes(reportContent));
                    form.Add(new StreamContent(ms), "N/A", fileName);

                    // Blocks the background thread until the post finishes; the response status is
                    // not inspected.
                    client.PostAsync(AttachmentURL, form).Wait();
                }
            }
        }
    }
}
