/*
 * Describes a stack by display name and path, with value equality that ignores letter case in
 * both.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ConstraintsManager.UI.ViewModels
{
    public class StackInfo : IEquatable<StackInfo>
    {
        public string DisplayName { get;  }
        public string Path { get;  }

        public StackInfo(string displayName, string path)
        {
            this.DisplayName = displayName;
            this.Path = path;
        }

        public bool Equals(StackInfo other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Ordinal and case-insensitive, so ("Top", "C:\A") equals ("TOP", "c:\a"); two null
            // values also match.
            return string.Equals(DisplayName, other.DisplayName, StringComparison.OrdinalIgnoreCase) && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type check: a derived instance never equals a base instance through this
            // overload.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((StackInfo)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same case-insensitive comparer as Equals so equal objects hash alike; a
                // null field adds 0, and unchecked lets the multiply by 397 wrap on overflow.
                return ((this.DisplayName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.DisplayName) : 0) * 397) ^ (this.Path != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.Path) : 0);
            }
        }

        public static bool operator ==(StackInfo left, StackInfo right)
        {
            // Static object.Equals: true when both are null, false when only one is, otherwise the
            // override above.
            return Equals(left, right);
        }

        public static bool operator !=(StackInfo left, StackInfo right)
        {
            return !Equals(left, right);
        }
    }
}
