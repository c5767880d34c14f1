using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Represents a generic notification message.
    /// </summary>
    public class NotificationMessage
    {
        /// <summary>
        /// The private constructor forces callers through CreateNotificationMessage, which always
        /// sets the category. Deserialization goes through StringUtilities instead.
        /// </summary>
        private NotificationMessage()
        {
            
        }

        /// <summary>
        /// Gets or sets the notification category.
        /// Webservice's constant of message's sender. 
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Designer's notification channel name.
        /// </summary>
        public string ChannelName { get; set; }

        /// <summary>
        /// Json-serialized data embedded within the message.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Category is always fixed to "COLLABORATION" here; only the channel and the payload vary
        /// from call to call.
        /// </summary>
        public static NotificationMessage CreateNotificationMessage (string channelName, string data)
        {
            return new NotificationMessage
            {
                Category = "COLLABORATION",
                ChannelName = channelName,
                Data = data
            };
        }

        /// <summary>
        /// Attempts to deserialize an object from the given string.
        /// </summary>
        /// <param name="message">String to deserialize.</param>
        /// <param name="outMessage">The deserilized message object.</param>
        /// <returns>True if deserialization succeeded, otherwise false.</returns>
        public static bool TryDeserialize(string message, out NotificationMessage outMessage)
        {
            // Returns false rather than throwing on malformed input; in that case outMessage
            // should not be relied on.
            return StringUtilities.TryDeserialize<NotificationMessage>(message, out outMessage);
        }

        /// <summary>
        /// Serializes the given messsage into a json serialized string.
        /// </summary>
        /// <param name="message">Message to serialize.</param>
        public static string Serialize(NotificationMessage message)
        {
            return StringUtilities.Serialize(message);
        }
    }
}
