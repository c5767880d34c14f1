/*
 * Groups the client's operations behind one object, so callers reach each GraphQL query or
 * mutation through a single entry point. The constructor receives one ready-made operation object
 * per operation, rejects any that is null and keeps each in a read-only field. The matching
 * property then hands back that same instance on every read. No request is built or sent here:
 * each operation object does its own work when the caller invokes it, so this class holds no state
 * beyond the references it was given.
 */
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable NU1605 // Warning As Error: Detected package downgrade
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Melnotro.PlatformAPIClient
{
    /// <summary>
    /// Defines the operations available on the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class PlatformAPI : global::Melnotro.PlatformAPIClient.IPlatformAPI
    {
        /// <summary>
        /// The eight fields are set once in the constructor and never reassigned, so the object
        /// each property returns stays the same for the lifetime of this instance.
        /// </summary>
        private readonly global::Melnotro.PlatformAPIClient.ICreateSdmVersionMutation _createSdmVersion;
        private readonly global::Melnotro.PlatformAPIClient.IDesPartSearchQuery _desPartSearch;
        private readonly global::Melnotro.PlatformAPIClient.IGetExactSdmVersionQuery _getExactSdmVersion;
        private readonly global::Melnotro.PlatformAPIClient.IGetSolutionsQuery _getSolutions;
        private readonly global::Melnotro.PlatformAPIClient.ILatestSdmVersionQuery _latestSdmVersion;
        /// <summary>
        /// SolSolutions and SolSolutionsByPage are held as separate objects: the first sends a
        /// request with no variables, and the second carries name, pageNumber and pageSize.
        /// </summary>
        private readonly global::Melnotro.PlatformAPIClient.ISolSolutionsQuery _solSolutions;
        private readonly global::Melnotro.PlatformAPIClient.ISolSolutionsByPageQuery _solSolutionsByPage;
        private readonly global::Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery _supRefDesignById;

        /// <summary>
        /// All eight arguments are required, and the checks run in parameter order, so when several
        /// are null the exception names the first one (for example createSdmVersion before
        /// desPartSearch).
        /// </summary>
        public PlatformAPI(
            global::Melnotro.PlatformAPIClient.ICreateSdmVersionMutation createSdmVersion,
            global::Melnotro.PlatformAPIClient.IDesPartSearchQuery desPartSearch,
            global::Melnotro.PlatformAPIClient.IGetExactSdmVersionQuery getExactSdmVersion,
            global::Melnotro.PlatformAPIClient.IGetSolutionsQuery getSolutions,
            global::Melnotro.PlatformAPIClient.ILatestSdmVersionQuery latestSdmVersion,
            global::Melnotro.PlatformAPIClient.ISolSolutionsQuery solSolutions,
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPageQuery solSolutionsByPage,
            global::Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery supRefDesignById)
        {
            // The null-coalescing throw checks and assigns in one step, so no field holds null
            // once construction succeeds.
            _createSdmVersion = createSdmVersion ?? throw new global::System.ArgumentNullException(nameof(createSdmVersion));
            _desPartSearch = desPartSearch ?? throw new global::System.ArgumentNullException(nameof(desPartSearch));
            _getExactSdmVersion = getExactSdmVersion ?? throw new global::System.ArgumentNullException(nameof(getExactSdmVersion));
            _getSolutions = getSolutions ?? throw new global::System.ArgumentNullException(nameof(getSolutions));
            _latestSdmVersion = latestSdmVersion ?? throw new global::System.ArgumentNullException(nameof(latestSdmVersion));
            _solSolutions = solSolutions ?? throw new global::System.ArgumentNullException(nameof(solSolutions));
            _solSolutionsByPage = solSolutionsByPage ?? throw new global::System.ArgumentNullException(nameof(solSolutionsByPage));
            // The constructor does no further work, so building this object sends nothing to the
            // server; requests start only when a caller invokes an operation through one of the
            // properties below.
            _supRefDesignById = supRefDesignById ?? throw new global::System.ArgumentNullException(nameof(supRefDesignById));
        }

        /// <summary>
        /// Gets the name of this client.
        /// </summary>
        public static string ClientName => "PlatformAPI";

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.ICreateSdmVersionMutation CreateSdmVersion => _createSdmVersion;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.IDesPartSearchQuery DesPartSearch => _desPartSearch;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.IGetExactSdmVersionQuery GetExactSdmVersion => _getExactSdmVersion;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.IGetSolutionsQuery GetSolutions => _getSolutions;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.ILatestSdmVersionQuery LatestSdmVersion => _latestSdmVersion;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.ISolSolutionsQuery SolSolutions => _solSolutions;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.ISolSolutionsByPageQuery SolSolutionsByPage => _solSolutionsByPage;

        /// <inheritdoc />
        public global::Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery SupRefDesignById => _supRefDesignById;
    }
}

#pragma warning restore CS1573
#pragma warning restore NU1605
#pragma warning restore CS1591
