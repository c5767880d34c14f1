using System;

namespace Melnotro.Sch.Core.Design
{
    /// <summary>
    /// This object is created to uniquely identify a ProjectVariant.
    /// ProjectVariants are certain variations on a project that contain different sets of documents or some other design
    /// variations. Because multiple variations can have the same unique ids, but different descriptions, we needed a unique
    /// way to identify a particular variation. This struct holds both the unique id and the description of the variation.
    /// This is what it means for a ProjectVariant to be unique.
    /// </summary>
    public struct ProjectVariantId : IEquatable<ProjectVariantId>
    {
        public string UniqueId { get; }
        public string Description { get; }
        public static ProjectVariantId NoVariations { get; } = new ProjectVariantId(string.Empty, string.Empty);

        public ProjectVariantId(string uniqueId, string description)
        {
            // Rejecting null here lets the equality and hash members call string methods without
            // null checks.
            UniqueId = uniqueId ?? throw new ArgumentNullException(nameof(uniqueId));
            Description = description ?? throw new ArgumentNullException(nameof(description));
        }

        #region Equality methods

        public static bool operator ==(ProjectVariantId projectVariantId1, ProjectVariantId projectVariantId2)
        {
            return projectVariantId1.Equals(projectVariantId2);
        }

        public static bool operator !=(ProjectVariantId projectVariantId1, ProjectVariantId projectVariantId2)
        {
            return !(projectVariantId1 == projectVariantId2);
        }

        public override bool Equals(object obj)
        {
            if (obj is ProjectVariantId)
            {
                var other = (ProjectVariantId)obj;
                return Equals(other);
            }
            return false;
        }

        public bool Equals(ProjectVariantId other)
        {
            return UniqueId.Equals(other.UniqueId, StringComparison.OrdinalIgnoreCase)
                && Description.Equals(other.Description, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Lets the multiply-and-add wrap on overflow rather than throw in a checked build.
            unchecked
            {
                /* Suppress "Use ordinal stringcomparison", this class has no locale specific
                   members when this class is compared in a case sensitive way, the Visual Studio
                   suggested fix is not satisfactory */
#pragma warning disable CA1307
                var hash = 19;
                // Uses the same OrdinalIgnoreCase comparer as Equals, so values that compare
                // equal, such as "V1" and "v1", also hash equal in dictionaries and sets.
                hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(UniqueId);
                hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(Description);
                return hash;
#pragma warning restore CA1307
            }
        }

        #endregion Equality methods 

        public override string ToString()
        {
            // Only the all-empty value gets the placeholder; an empty id with a description prints
            // "+description".
            if (UniqueId.Length == 0 && Description.Length == 0)
            {
                return "[No Variations]";
            }

            // The text form can collide: id "A+B" with description "C" and id "A" with description
            // "B+C" both print "A+B+C".
            return $"{UniqueId}+{Description}";
        }
    }
}
