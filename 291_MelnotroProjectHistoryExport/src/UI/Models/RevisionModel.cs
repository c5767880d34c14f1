using System;

using Melnotro.ProjectHistory.Export.ExportSettingsUI;
using Melnotro.ProjectHistory.Export.Properties;

namespace Melnotro.ProjectHistory.Export.UI.Models
{
    /// <summary>
    /// A revision in the history, either a strictly versioned release identified by date or one of
    /// the special options such as Latest or Now.
    /// </summary>
    public class RevisionModel
    {
        public RevisionModel(RevisionOptionKind kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// Accepts the strings that ToString produces: a kind name, or a release date. "Strict" by
        /// name is rejected because a strict revision needs a date. Null or empty input fails with
        /// a null model.
        /// </summary>
        public static bool TryParse(string s, out RevisionModel revisionModel)
        {
            revisionModel = null;
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            if (Enum.TryParse(s, ignoreCase: true, out RevisionOptionKind revisionOptionKind))
            {
                if (revisionOptionKind == RevisionOptionKind.Strict)
                {
                    return false;
                }

                revisionModel = new RevisionModel(revisionOptionKind);
                return true;
            }

            // A date string yields a Strict revision; the parsed value is converted to local time
            // so it compares against locally held release dates.
            if (DateTime.TryParse(s, out var releaseDate))
            {
                revisionModel = new RevisionModel(RevisionOptionKind.Strict) { ReleaseDate = releaseDate.ToLocalTime() };
                return true;
            }

            return false;
        }

        public int CompareTo(RevisionModel revisionModel)
        {
            // Strictly versioned revisions are defined to be less than special options - the enum value for Strict is sequenced
            // before the special options, so use that to assist in ordering a mixture of special options and strictly versioned
            // revision options. Then, if the kind doesn't differentiate the revisions, compare by release date

            var cmp = Kind.CompareTo(revisionModel.Kind);
            // Two Strict revisions are ordered by date, while a mixed pair is ordered by enum
            // value, so every Strict revision sorts before any special option.
            return cmp == 0 && Kind == RevisionOptionKind.Strict ? ReleaseDate.CompareTo(revisionModel.ReleaseDate) : cmp;
        }

        public string CreatedBy { get; set; }

        /// <summary>
        /// Equality ignores GUID, Version and CreatedBy, so a revision restored from settings
        /// matches a loaded release with the same kind and date.
        /// </summary>
        public bool Equals(RevisionModel revisionModel) => revisionModel != null && CompareTo(revisionModel) == 0;

        public string GUID { get; set; }

        public RevisionOptionKind Kind { get; }

        public DateTime ReleaseDate { get; set; }

        public string Version { get; set; }

        // Convenience property for formatting for display in the UI
        public string DisplayString => Kind switch
        {
            RevisionOptionKind.Latest => Resources.Latest,
            RevisionOptionKind.Now => Resources.Now,
            _ => Version
        };

        public override string ToString() =>
            // For release, return the full universal date as a sortable string
            // For other kinds of revisions, return the kind. Note that in practise this should only ever be Now
            Kind == RevisionOptionKind.Strict ? ReleaseDate.ToUniversalTime().ToString("u") : Kind.ToString();
    }
}
