using System.CodeDom.Compiler;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient.State
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface INodeData
    {
        public string __typename { get; }
    }
}
