using System.CodeDom.Compiler;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISupRefDesignByIdResult
    {
        Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById SupRefDesignById { get; }
    }
}
