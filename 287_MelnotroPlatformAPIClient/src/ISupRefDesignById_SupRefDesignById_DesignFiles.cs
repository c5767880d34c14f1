using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISupRefDesignById_SupRefDesignById_DesignFiles
    {
        System.String? Extension { get; }
        System.String Name { get; }
        System.String? Type { get; }
        System.String Url { get; }
    }
}
