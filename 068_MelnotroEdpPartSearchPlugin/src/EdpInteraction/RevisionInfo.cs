/*
 * Immutable holder that pairs a vault item revision with its component details and exposes the
 * revision typed as object through the interface.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    public class RevisionInfo : IRevisionInfo
    {
        private readonly VaultItemRevision lastRevision;
        public RevisionInfo(VaultItemRevision lastRevision, Melnotro.Edp.Interfaces.ComponentService.Data.ComponentDetails lastRevisionDetails)
        {
            this.lastRevision = lastRevision;
            LastRevisionDetails = lastRevisionDetails;
        }

        public Melnotro.Edp.Interfaces.ComponentService.Data.ComponentDetails LastRevisionDetails { get; }
        /// <summary>
        /// Returns the same instance that was given to the constructor.
        /// </summary>
        public object LastRevision => lastRevision;
    }
}
