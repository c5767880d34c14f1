// The GetExactSdmVersion operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class GetExactSdmVersionResult : IGetExactSdmVersionResult
    {
        public GetExactSdmVersionResult(IGetExactSdmVersion_SysSdmSystemModelVersionById sysSdmSystemModelVersionById)
        {
            SysSdmSystemModelVersionById = sysSdmSystemModelVersionById;
        }

        public IGetExactSdmVersion_SysSdmSystemModelVersionById SysSdmSystemModelVersionById { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface IGetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion : IGetExactSdmVersion_SysSdmSystemModelVersionById
    {
    }
}
