using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Internal;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile : global::System.IEquatable<SupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile>, global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile, global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles
    {
        public SupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile(
            string extension,
            string name,
            string type,
            string url)
        {
            Extension = extension;
            Name = name;
            Type = type;
            Url = url;
        }

        public string Extension { get; }

        public string Name { get; }

        public string Type { get; }

        public string Url { get; }

        public virtual bool Equals(SupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile? other)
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

            return Extension.Equals(other.Extension) && Name.Equals(other.Name) && Type.Equals(other.Type) && Url.Equals(other.Url);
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

            return Equals((SupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * Extension.GetHashCode();
                hashCode ^= 397 * Name.GetHashCode();
                hashCode ^= 397 * Type.GetHashCode();
                hashCode ^= 397 * Url.GetHashCode();
                return hashCode;
            }
        }
    }
}
