/*
 * Builds a plain-text crash report from an exception and user-supplied text, then uploads it as a
 * multipart file attachment over HTTP. SendReport assembles the message on the caller's thread and
 * hands the upload to a background task, so the caller never waits on the network.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Designer.Mechatronic.Utils;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    public class CrashReporter
    {
        private const string AttachmentURL = "https://crash-reports.example/Issues/_UploadAttachment.asp";

        public static void SendReport(Exception e, string productInformation, string reportText, string comment)
        {
            // A null exception sends nothing.
            if (e == null)
                return;

            try
            {
                string message = ReportHelper.GetExceptionMessage(e);
                message += Environment.NewLine;
                message += "--- User Report ---";
                message += Environment.NewLine;
                message += productInformation;
                message += Environment.NewLine;
                message += comment;
                message += Environment.NewLine;
                message += "-------------------";
                message += Environment.NewLine;
                message += reportText;

                // The task is not awaited, so a failure inside SendToServer reaches neither the
                // caller nor the catch below.
                Task.Run(() =>
                {
                    SendToServer(message);
                });
            }
            catch  // Cannot use MessageBox here since it would be swamped with error messages and nearly useless!
            {
            }
        }

        private static void SendToServer(string reportContent)
        {
            using (var client = WebUtils.CreateRestClient(AttachmentURL))
            {
                client.DefaultRequestHeaders.Add("User-Agent", "Melnotro Designer");
                // Each upload gets a unique name: the GUID in braces ("B" format) followed by
                // "_Contents.txt". The same name goes into the FileName form field and becomes the
                // file part's name.
                string filename = Guid.NewGuid().ToString("B") + "_Contents.txt";
                using (var form = new MultipartFormDataContent())
                {
                    form.Add(new StringContent(filename), "FileName");
                    var content = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(reportContent));
                    form.Add(new StreamContent(content), "N/A", filename);
                    // Blocks the background thread until the POST finishes, which keeps the client
                    // and the form alive for the whole request, since both are disposed when their
                    // using blocks end.
                    client.PostAsync(AttachmentURL, form).Wait();
                }
            }
        }
    }
}
