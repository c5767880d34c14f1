/*
 * Turns one DesignRevisionData into a list row whose header shows the author and local time, plus
 * the revision comment.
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
            // When the revision's UserID matches the current user's ID, the header shows "By Me"
            // instead of "By" and the cached user name, followed by a space and the formatted
            // local time.
            IsMe = currentUserID == revision.UserID;

            var user = IsMe ? ByMeString : "By " + revision.CachedUserName;
            var time = DateTimeUtilities.UtcToLocalTime(revision.Timestamp).ToString(FormatDateTime, CultureInfo.InvariantCulture);

            Header = user + " " + time;
            Comment = revision.Comment;
        }

        /// <summary>
        /// Leaves every property unset.
        /// </summary>
        public RevisionItemVM()
        {
        }
    }
}
