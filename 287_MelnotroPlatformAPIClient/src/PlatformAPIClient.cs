/*
 * Holds the two query objects supplied through constructor injection and exposes each through a
 * read-only property, so callers reach both operations from one object.
 */
namespace Melnotro.PlatformAPIClient;

/// <summary>
/// Defines the Melnotro PlatformAPI client.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class PlatformAPIClient : IPlatformAPIClient
{
    private readonly ISolSolutionsQuery _solSolutions;
    private readonly ISupRefDesignByIdQuery _supRefDesignById;

    public PlatformAPIClient(
        ISolSolutionsQuery solSolutions,
        ISupRefDesignByIdQuery supRefDesignById)
    {
            // Null arguments fail at construction, so the properties never return null.
            _solSolutions = solSolutions ?? throw new global::System.ArgumentNullException(nameof(solSolutions));
            _supRefDesignById = supRefDesignById ?? throw new global::System.ArgumentNullException(nameof(supRefDesignById));
    }

    /// <summary>
    /// Gets the name of the underlying client.
    /// </summary>
    public static string ClientName
        => "PlatformAPIClient";

    public ISolSolutionsQuery SolSolutions
        => _solSolutions;
            
    public ISupRefDesignByIdQuery SupRefDesignById
        => _supRefDesignById;
}
