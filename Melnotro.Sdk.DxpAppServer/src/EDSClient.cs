/*
 * Wraps the event service's SOAP operations. A listener is registered on channels, reads batches
 * of its queued messages, reports the ids it has processed, and can be unregistered later. Every
 * operation sends the SessionID property, so it has to be set before the first call. Read results
 * come back as an EDSQueueMessageList, which turns a null message array into an empty list.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's event service (EDS): a listener registered on channels reads the
    /// events queued for it and marks them processed.
    /// </summary>
    public class EDSClient
    {
        private readonly string serviceUrl;

        public EDSClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        /// <summary>
        /// Sent as "sessionId" with every call; it is null until a caller sets it.
        /// </summary>
        public string SessionID { get; set; }

        public void RegisterEventListener(string listenerName, List<string> channels) =>
            SoapInvoker.Invoke<object>(serviceUrl, "RegisterEventListener", ("sessionId", SessionID), ("listenerName", listenerName), ("channels", channels));

        public void UnRegisterEventListener(string listenerName, List<string> channels) =>
            SoapInvoker.Invoke<object>(serviceUrl, "UnRegisterEventListener", ("sessionId", SessionID), ("listenerName", listenerName), ("channels", channels));

        /// <summary>
        /// The SOAP answer, an array of messages, is wrapped in a list before it is returned.
        /// </summary>
        public EDSQueueMessageList ReadEvents(int maxCount, string listenerName, string applicationGuid, string applicationName, string machineName) =>
            new EDSQueueMessageList(SoapInvoker.Invoke<EDSQueueMessage[]>(serviceUrl, "ReadEvents",
                ("sessionId", SessionID), ("maxCount", maxCount), ("listenerName", listenerName),
                ("applicationGuid", applicationGuid), ("applicationName", applicationName), ("machineName", machineName)));

        /// <summary>
        /// Takes message ids, for example the ID values of messages returned by ReadEvents.
        /// </summary>
        public void ProcessEvents(List<string> messageIds) =>
            SoapInvoker.Invoke<object>(serviceUrl, "ProcessEvents", ("sessionId", SessionID), ("messageIds", messageIds));
    }

    public class EDSQueueMessageList : List<EDSQueueMessage>
    {
        public EDSQueueMessageList()
        {
        }

        /// <summary>
        /// A null sequence becomes an empty list, so the result can be iterated without a null
        /// check.
        /// </summary>
        public EDSQueueMessageList(IEnumerable<EDSQueueMessage> messages)
            : base(messages ?? new EDSQueueMessage[0])
        {
        }
    }

    /// <summary>
    /// One queued event: its id and its content as a string.
    /// </summary>
    public class EDSQueueMessage
    {
        public string ID { get; set; }
        public string Content { get; set; }
    }
}
