namespace Melnotro.Designer.Mechatronic.Contracts.Repository
{
    /// <summary>
    /// One application of a collaboration's changes to a design, as the repository stores it:
    /// the collaboration it answers and the user's comment.
    /// </summary>
    public class ChangeApplication
    {
        public string ID { get; set; }

        public string CollaborationGuid { get; set; }

        public string Comment { get; set; }

        public System.DateTime CreatedAt { get; set; }

        public string UserId { get; set; }

        public bool LastChangeNotificationAcknowledgement { get; set; }
    }
}
