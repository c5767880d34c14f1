namespace Melnotro.PlatformAPIClient;

/// <summary>
/// Defines the Melnotro PlatformAPI client operations.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public interface IPlatformAPIClient
{
    /// <summary>
    /// Executes the solutions listing query, which takes no arguments.
    /// </summary>
    ISolSolutionsQuery SolSolutions { get; }
            
    /// <summary>
    /// Executes the reference design lookup for a single id.
    /// </summary>
    ISupRefDesignByIdQuery SupRefDesignById { get; }
}
