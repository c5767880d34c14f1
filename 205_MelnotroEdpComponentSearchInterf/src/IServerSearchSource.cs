using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using System;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources
{
    /// <summary>
    /// Search source for both, AfsSearchSource and LocalAfsSearchSource for the Melnotro Vault and Configurations if they are using the AFS protocol.  
    /// </summary>
    public interface IServerSearchSource :
        ISearchSource,
        IHierarchicalSearchSource,
        IFiltersProvider,
        IDisposable
    {
        /// <summary>
        /// The server's (vault's) id.
        /// </summary>
        string Guid { get; }

        /// <summary>
        /// Whether the server gives the category facet as a tree, with all categories' filters in one request.
        /// </summary>
        bool IsHierarchicalFacetsSupported { get; }

        /// <summary>
        /// Whether the server counts the results of each filter value.
        /// </summary>
        bool IsFacetCountSupported { get; }

        /// <summary>
        /// Whether the source offers parameter filters.
        /// </summary>
        bool HasFilters { get; }

        /// <summary>
        /// The result columns always shown, and those shown by default.
        /// </summary>
        List<string> FixedFields { get; }

        List<string> DefaultFields { get; }

        /// <summary>
        /// Determine if the server connection is offline.
        /// </summary>
        bool IsOffline { get; }

        /// <summary>
        /// Get the connection info for this source
        /// </summary>
        IAfsConnectionInfo ConnectionInfo { get;}

        /// <summary>
        /// Loads the lifecycle states from the server for this source. The interface shows no
        /// return value, so results must be read through other members once this call completes.
        /// </summary>
        void RetrieveLifeCycleStates();

        /// <summary>
        /// Drops the current server session of this source. Nothing here says when a new session
        /// starts, so callers should not assume one is restored by this call.
        /// </summary>
        void InvalidateSession();

        /// <summary>
        /// Check if the component can currently be edited by the user.
        /// The check is done by checking the rights of the user.
        /// Any additional checks e.g. for server connectivity are not reflected in the return value!
        /// </summary>
        bool IsComponentEditingAllowed();
    }
}
