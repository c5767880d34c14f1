/*
 * Describes the JSON shape of comment notifications: an action name plus a data block whose
 * attributes map the wire keys to readable property names. Both dates are read and written in one
 * fixed format.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Melnotro.Comments.DataProvider.Notifications
{
    public class CommentNotification
    {
        /// <summary>
        /// NotificationHandler acts on every action here except CommentThreadAdded, which falls to
        /// its default branch.
        /// </summary>
        public const string CommentThreadAddedAction = "CommentThreadAdded";
        public const string CommentThreadChangedAction = "CommentThreadChanged";
        public const string CommentThreadDeletedAction = "CommentThreadDeleted";

        public const string CommentAddedAction = "CommentAdded";
        public const string CommentChangedAction = "CommentChanged";
        public const string CommentDeletedAction = "CommentDeleted";

        /// <summary>
        /// The private setter is still filled during deserialization because the property carries
        /// JsonProperty.
        /// </summary>
        [JsonProperty("Action")]
        public string Action { get; private set; }

        [JsonProperty("Data")]
        public NotificationData Data { get; private set; }
    }

    public class NotificationData
    {
        [JsonProperty("ProjectGUID")]
        public string ManagedProjectId { get; set; }

        [JsonProperty("DocumentID")]
        public string DocumentUniqueId { get; set; }

        [JsonProperty("DocumentNAME")]
        public string DocumentName { get; set; }

        [JsonProperty("ThreadGUID")]
        public string ThreadId { get; set; }

        [JsonProperty("ThreadDATE")]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime ThreadDate { get; set; }

        [JsonProperty("ThreadDATA")]
        public string ThreadData { get; set; }

        [JsonProperty("ThreadSTATUS")]
        public string ThreadStatus { get; set; }

        [JsonProperty("CommentGUID")]
        public string CommentId { get; set; }

        [JsonProperty("CommentAUTHOR")]
        public string CommentAuthor { get; set; }

        [JsonProperty("CommentDATE")]
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime CommentDate { get; set; }

        [JsonProperty("CommentTEXT")]
        public string CommentText { get; set; }

        public class CustomDateTimeConverter : IsoDateTimeConverter
        {
            /// <summary>
            /// Month, day and year are separated by slashes, followed by 24-hour time; the
            /// separators are quoted so the culture's own date and time separators are not
            /// substituted.
            /// </summary>
            public const string DateFormat = "MM'/'dd'/'yyyy HH':'mm':'ss";

            public CustomDateTimeConverter()
            {
                DateTimeFormat = DateFormat;
            }
        }
    }
}
