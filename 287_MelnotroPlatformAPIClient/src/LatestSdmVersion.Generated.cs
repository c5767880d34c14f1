// The LatestSdmVersion operation's result types that the generated files name and hold nowhere (written
// from their callers: the result data factory, the result classes and the operation's interfaces).
namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class LatestSdmVersion_SysSdmSystemModelById_SysSdmSystemModel : ILatestSdmVersion_SysSdmSystemModelById
    {
        /// <summary>
        /// Takes the model's id and name together with its latest version, the one nested object
        /// this query reads from SysSdmSystemModelData.
        /// </summary>
        public LatestSdmVersion_SysSdmSystemModelById_SysSdmSystemModel(ILatestSdmVersion_SysSdmSystemModelById_LatestVersion latestVersion, string id, string name)
        {
            LatestVersion = latestVersion;
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Passed through unchecked, so it is whatever was built from the LatestVersion entity,
        /// null included.
        /// </summary>
        public ILatestSdmVersion_SysSdmSystemModelById_LatestVersion LatestVersion { get; }
        public string Id { get; }
        public string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class LatestSdmVersionResult : ILatestSdmVersionResult
    {
        /// <summary>
        /// Root of the LatestSdmVersionAsync result, holding the system model looked up by id.
        /// </summary>
        public LatestSdmVersionResult(ILatestSdmVersion_SysSdmSystemModelById sysSdmSystemModelById)
        {
            SysSdmSystemModelById = sysSdmSystemModelById;
        }

        public ILatestSdmVersion_SysSdmSystemModelById SysSdmSystemModelById { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial interface ILatestSdmVersion_SysSdmSystemModelById_LatestVersion_SysSdmSystemModelVersion : ILatestSdmVersion_SysSdmSystemModelById_LatestVersion
    {
    }
}
