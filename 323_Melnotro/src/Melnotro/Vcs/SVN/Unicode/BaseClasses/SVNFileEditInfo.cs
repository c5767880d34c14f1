/*
 * Holds the local and remote revision, author and time for one SVN file, converting UTC times to
 * local time when it is built; the values can't be changed from outside.
 */
using System;

namespace Melnotro.Vcs.SVN.Unicode.BaseClasses
{
    public class SVNFileEditInfo
    {
        public long LocalRevision { get; private set; }
        public string LocalAuthor { get; private set; }
        public DateTime LocalDateTime { get; private set; }
        public long RemoteRevision { get; private set; }
        public string RemoteAuthor { get; private set; }
        public DateTime RemoteDateTime { get; private set; }

        public SVNFileEditInfo(long localRevision, string localAuthor, DateTime localUtcDateTime, long remoteRevision, string remoteAuthor, DateTime remoteUtcDateTime)
        {
            LocalRevision = localRevision;
            LocalAuthor = localAuthor;
            // DateTime.MinValue marks a missing time and is kept as is, so the marker survives;
            // any other value is treated as UTC and shifted, e.g. 12:00 UTC becomes 14:00 on a
            // UTC+2 machine.
            LocalDateTime = localUtcDateTime == DateTime.MinValue ? localUtcDateTime : localUtcDateTime.ToLocalTime();
            RemoteRevision = remoteRevision;
            RemoteAuthor = remoteAuthor;
            // Same missing-time rule as the local time.
            RemoteDateTime = remoteUtcDateTime == DateTime.MinValue ? remoteUtcDateTime : remoteUtcDateTime.ToLocalTime();
        }
    }
}
