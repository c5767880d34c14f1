namespace Melnotro.Sdk.DxpAppServer.SharingServiceProxy
{
    /// <summary>How a subject is shared with a trustee: for good (its owner) or for a time.</summary>
    public enum SubjectShareType
    {
        Temporary,
        LifeTime
    }

    /// <summary>A trustee a subject is shared with (a user, or a group when no user name is known) and its rights.</summary>
    public class DTOSubjectShare
    {
        public string TrusteeGuid { get; set; }

        public string TrusteeFirstName { get; set; }

        public string TrusteeLastName { get; set; }

        public string TrusteeUserName { get; set; }

        /// <summary>The name of the trustee's profile picture.</summary>
        public string TrusteeUserPic { get; set; }

        public AccessRight AccessRight { get; set; }

        public SubjectShareType Type { get; set; }
    }
}
