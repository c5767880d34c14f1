using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when a document becomes the active one, with its full path.
    /// </summary>
    public class DocumentActivated : EventArgs
    {
        public string DocumentFullPath { get; }

        public DocumentActivated(string documentFullPath)
        {
            DocumentFullPath = documentFullPath;
        }

        public static void Trigger(object sender, string documentFullPath)
        {
            MessageBus<DocumentActivated>.Instance.SendMessage(sender, new DocumentActivated(documentFullPath));
        }
    }
}
