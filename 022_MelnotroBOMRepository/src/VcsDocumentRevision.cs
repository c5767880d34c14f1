/*
 * Immutable snapshot of one version-control revision: its revision id, user name, comment and
 * time, copied and interned when the object is constructed.
 */
using RT_VcsInterfaces;
using System;

namespace Melnotro.BOM.Repository
{
    internal sealed class VcsDocumentRevision : IVcsDocumentRevision
    {
        public VcsDocumentRevision(IVcsRevisionInfo revisionInfo)
        {
            Revision = revisionInfo.GetRevision().Intern();
            UserName = revisionInfo.GetUserName().Intern();
            Comment = revisionInfo.GetComment().Intern();
            // If the revision's time cannot be converted, the current UTC time is used instead.
            DateTime = revisionInfo.GetDateTime().ToDateTime() ?? DateTime.UtcNow;
        }

        public string Revision { get; }
        public string UserName { get; }
        public string Comment { get; }
        public DateTime DateTime { get; }
    }
}
