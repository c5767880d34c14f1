/*
 * Turns one revision into a list entry: a header of author and local timestamp, plus the revision
 * comment, with IsMe marking revisions made by the current user.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using System.Globalization;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class RevisionItemVM
    {
        private const string ByMeString = "By Me";
        private const string FormatDateTime = "d/MM/yyyy h:mm:ss tt";

        public string Header { get; set; }
        public string Comment { get; set; }
        public bool IsMe { get; set; }

        public DesignRevisionData RevisionData { get; private set; }

        public RevisionItemVM(DesignRevisionData revision, string currentUserID)
        {
            RevisionData = revision;

            // Compares user IDs; on a match the header reads "By Me" instead of the cached user
            // name.
            IsMe = (currentUserID == revision.UserID);
            string userName = IsMe ? ByMeString : ("By " + revision.CachedUserName);
            string timestamp = DateTimeUtilities.UtcToLocalTime(revision.Timestamp).ToString(FormatDateTime, CultureInfo.InvariantCulture);

            Header = userName + " " + timestamp;
            Comment = revision.Comment;
        }

        /// <summary>
        /// Leaves every property at its default of null or false.
        /// </summary>
        public RevisionItemVM()
        {
        }
    }
}
