// The SupRefDesignById operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile : ISupRefDesignById_SupRefDesignById_DesignFiles
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ISupRefDesignById_SupRefDesignById_SupRefDesign : ISupRefDesignById_SupRefDesignById
    {
    }
}
