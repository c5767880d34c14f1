/*
 * Holds one revision's fields, fixed at construction, and hands each back unchanged except the
 * time.
 */
using System;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// One revision of a file as the host shows it; its time is handed on as an OLE date.
    /// </summary>
    public class VcsRevisionInfo : IVcsRevisionInfo
    {
        private readonly string revision;
        private readonly string userName;
        private readonly string comment;
        private readonly DateTime dateTime;
        private readonly bool checkedOut;
        private readonly string lifeCyclePhase;

        public VcsRevisionInfo(string revision, string userName, string comment, DateTime dateTime, bool checkedOut, string lifeCyclePhase)
        {
            this.revision = revision;
            this.userName = userName;
            this.comment = comment;
            this.dateTime = dateTime;
            this.checkedOut = checkedOut;
            this.lifeCyclePhase = lifeCyclePhase;
        }

        public string GetRevision() => revision;
        /// <summary>
        /// ToOADate gives days since the OLE base date as a double, with the time of day as its
        /// fraction, so 06:00 adds .25. The DateTime's Kind is ignored, so no time-zone conversion
        /// happens here.
        /// </summary>
        public double GetDateTime() => dateTime.ToOADate();
        public string GetUserName() => userName;
        public string GetComment() => comment;
        public string GetLifeCyclePhase() => lifeCyclePhase;
        public bool GetCheckedOut() => checkedOut;
    }
}
