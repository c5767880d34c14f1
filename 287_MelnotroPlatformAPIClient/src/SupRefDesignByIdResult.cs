using System.CodeDom.Compiler;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignByIdResult : global::System.IEquatable<SupRefDesignByIdResult>, global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult
    {
        public SupRefDesignByIdResult(global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById? supRefDesignById)
        {
            SupRefDesignById = supRefDesignById;
        }

        public global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById? SupRefDesignById { get; }

        public virtual bool Equals(SupRefDesignByIdResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (SupRefDesignById is null && other.SupRefDesignById is null ||
                (SupRefDesignById is not null && SupRefDesignById.Equals(other.SupRefDesignById)));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SupRefDesignByIdResult)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                if (SupRefDesignById is not null)
                {
                    hashCode ^= 397 * SupRefDesignById.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
