using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer.Extentions
{
    public static class VaultItemExtensions
    {
        /// <summary>
        /// The item's effective revision: its released revision with the latest release date; null
        /// when there is no item or it has no released revision.
        /// </summary>
        public static VaultItemRevision EffectiveRevision(this VaultItem item) =>
            item?.Revisions.Where(r => r.ReleaseDate > System.DateTime.MinValue)
                .OrderByDescending(r => r.ReleaseDate).FirstOrDefault();
    }
}
