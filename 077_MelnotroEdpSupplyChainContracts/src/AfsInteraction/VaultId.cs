/*
 * Identifies a vault by GUID and flags the content vault. FromGuid builds instances, the shared
 * ContentVault instance is also available, and the private setters prevent later changes.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction
{
    public class VaultId : IEquatable<VaultId>
    {
        public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        public bool IsContentVault { get; private set; }

        public string VaultGuid { get; private set; }

        public static readonly VaultId ContentVault = new VaultId { IsContentVault = true, VaultGuid = ContentVaultGuid };

        public static VaultId FromGuid(string vaultGuid)
        {
            return new VaultId
            {
                IsContentVault = string.Equals(vaultGuid, ContentVaultGuid, StringComparison.InvariantCultureIgnoreCase),
                VaultGuid = vaultGuid
            };
        }

        public bool Equals(VaultId other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // VaultGuid is compared ordinally and case-sensitively. So FromGuid with a lowercase
            // content-vault GUID does not equal ContentVault, even though both have IsContentVault
            // true.
            return IsContentVault == other.IsContentVault && string.Equals(VaultGuid, other.VaultGuid);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((VaultId)obj);
        }

        public override int GetHashCode()
        {
            // A bool hashes to 1 or 0, so the flag only toggles the 397 term. Equal instances
            // share both inputs and therefore share a hash.
            return (IsContentVault.GetHashCode() * 397) ^ VaultGuid.GetHashCode();
        }
    }
}
