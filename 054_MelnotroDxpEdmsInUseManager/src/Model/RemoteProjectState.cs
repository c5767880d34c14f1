/*
 * Holds one server project's identity, version, revision and per-document states. It supports deep
 * cloning and builds short or detailed text forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// A server project's state: its version, its version control revision and its documents.
    /// </summary>
    public class RemoteProjectState : ICloneable
    {
        public string ProjectGuid { get; set; }
        public string ProjectName { get; set; }
        public string Version { get; set; }
        public DateTime? VersionDateTime { get; set; }
        public string VcsRevision { get; set; }
        public DateTime? VcsRevisionDateTime { get; set; }
        public List<RemoteDocumentState> DocumentStates { get; set; } = new List<RemoteDocumentState>();

        public object Clone()
        {
            // MemberwiseClone copies the immutable strings and nullable dates but would share the
            // list, so the list is rebuilt from each document's own Clone. A null DocumentStates
            // throws here.
            var clone = (RemoteProjectState)MemberwiseClone();
            clone.DocumentStates = DocumentStates.Select(d => (RemoteDocumentState)d.Clone()).ToList();
            return clone;
        }

        /// <summary>
        /// A missing date leaves empty brackets, as in "3 ()". ToLocalTime treats a date of
        /// Unspecified kind as UTC.
        /// </summary>
        public string VersionInfoToString() => $"{Version} ({VersionDateTime?.ToLocalTime()})";

        public string VcsInfoToString() => $"{VcsRevision} ({VcsRevisionDateTime?.ToLocalTime()})";

        public override string ToString() => $"{ProjectName} [{ProjectGuid}]";

        public string ToDetailedString()
        {
            var sb = new StringBuilder();
            // {this} goes through ToString, so each line starts with the name and the GUID in
            // brackets.
            sb.AppendLine($"{this}: Version {VersionInfoToString()}, VcsRevision {VcsInfoToString()}");
            foreach (var documentState in DocumentStates)
            {
                sb.AppendLine($"    {documentState}");
            }
            return sb.ToString();
        }
    }
}
