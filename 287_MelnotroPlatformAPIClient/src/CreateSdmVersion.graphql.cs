/*
 * Declares the mutation that creates a system-model version and the nested shape of its answer.
 * ExecuteAsync sends id, versionId, an int version and schemaVersion, and returns a single task.
 * Watch takes the same inputs and returns an observable. The created version sits two levels down
 * in the result, under SysSdmCreateSystemModelVersion and then SysSdmSystemModelVersion.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.Classes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ICreateSdmVersionMutation : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// version is a non-nullable int, so it must always be supplied, while the other three
        /// inputs are strings. PlatformAPIClientSM.CreateSdmVersionAsync takes the same four values
        /// in this order.
        /// </summary>
        Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult>>
            ExecuteAsync(
                string id,
                string versionId,
                int version,
                string schemaVersion,
                CancellationToken cancellationToken = default);

        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult>>
            Watch(
                string id,
                string versionId,
                int version,
                string schemaVersion,
                global::StrawberryShake.ExecutionStrategy? strategy = null);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ICreateSdmVersionResult
    {
        global::Melnotro.PlatformAPIClient.ICreateSdmVersion_SysSdmCreateSystemModelVersion
            SysSdmCreateSystemModelVersion { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ICreateSdmVersion_SysSdmCreateSystemModelVersion
    {
        global::Melnotro.PlatformAPIClient.ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion
            SysSdmSystemModelVersion { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion
    {
        /// <summary>
        /// The created version returns with its DownloadUrl, Id, Name, numeric Version and
        /// SchemaVersion, so a caller can compare the version number and schema it sent against
        /// what was stored.
        /// </summary>
        string DownloadUrl { get; }
        string Id { get; }
        string Name { get; }
        int Version { get; }
        string SchemaVersion { get; }
    }
}
