namespace Melnotro.Designer.Mechatronic.Contracts.Repository
{
    /// <summary>
    /// The body of the push notification sent once a collaboration's changes are applied: the
    /// application the repository stored, its collaboration and the project.
    /// </summary>
    public class ChangeApplicationNotification
    {
        public string ChangeApplicationGuid { get; set; }

        public string CollaborationGuid { get; set; }

        public string ProjectGuid { get; set; }
    }
}
