using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    /// <summary>
    /// The interface for the PlatformAPIClient
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IPlatformAPI
    {
        /// <summary>
        /// Each property gives the request factory for one operation; the client methods call
        /// through these.
        /// </summary>
        ICreateSdmVersionMutation CreateSdmVersion { get; }

        IDesPartSearchQuery DesPartSearch { get; }

        IGetExactSdmVersionQuery GetExactSdmVersion { get; }
        /// <summary>
        /// GetSolutions and SolSolutions both list solutions but select different fields.
        /// </summary>
        IGetSolutionsQuery GetSolutions { get; }
        ILatestSdmVersionQuery LatestSdmVersion { get; }
        /// <summary>
        /// Solutions query
        /// </summary>
        ISolSolutionsQuery SolSolutions { get; }
        /// <summary>
        /// Solutions by page query
        /// </summary>
        ISolSolutionsByPageQuery SolSolutionsByPage { get; }
        /// <summary>
        /// Reference design by id query
        /// </summary>
        ISupRefDesignByIdQuery SupRefDesignById { get; }
    }
}
