// The CreateSdmVersion operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmCreateSystemModelVersionPayload : ICreateSdmVersion_SysSdmCreateSystemModelVersion
    {
        /// <summary>
        /// The payload keeps one thing, the created system model version, which is passed in
        /// already built from the payload entity's SysSdmSystemModelVersion.
        /// </summary>
        public CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmCreateSystemModelVersionPayload(ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion sysSdmSystemModelVersion)
        {
            SysSdmSystemModelVersion = sysSdmSystemModelVersion;
        }

        /// <summary>
        /// Get-only and set once in the constructor, so the payload never changes after it is
        /// built.
        /// </summary>
        public ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion SysSdmSystemModelVersion { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class CreateSdmVersionResult : ICreateSdmVersionResult
    {
        /// <summary>
        /// Root of the mutation's result, reached through the IOperationResult that
        /// CreateSdmVersionAsync returns.
        /// </summary>
        public CreateSdmVersionResult(ICreateSdmVersion_SysSdmCreateSystemModelVersion sysSdmCreateSystemModelVersion)
        {
            SysSdmCreateSystemModelVersion = sysSdmCreateSystemModelVersion;
        }

        /// <summary>
        /// The constructor checks nothing, so callers read exactly what was passed in, null
        /// included.
        /// </summary>
        public ICreateSdmVersion_SysSdmCreateSystemModelVersion SysSdmCreateSystemModelVersion { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion : ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion
    {
    }
}
