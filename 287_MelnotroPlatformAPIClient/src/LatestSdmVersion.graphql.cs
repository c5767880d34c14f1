/*
 * Declares the query that looks up a system model by id and schema version and reports its latest
 * version. The result holds the model's id and name, plus a LatestVersion block with download URL,
 * number, name, id and schema version. PlatformAPIClientSM.LatestSdmVersionAsync forwards the same
 * two arguments here.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.PlatformAPIClient.Classes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface ILatestSdmVersionQuery : global::StrawberryShake.IOperationRequestFactory
{
    /// <summary>
    /// Query latest sdm version by id async
    /// </summary>
    /// <param name="systemModelId">System model id</param>
    /// <param name="schemaVersion">Schema version</param>
    Task<global::StrawberryShake.IOperationResult<ILatestSdmVersionResult>> ExecuteAsync(string systemModelId, string schemaVersion, CancellationToken cancellationToken = default);

    /// <summary>
    /// Query latest sdm version by id watch
    /// </summary>
    /// <param name="systemModelId">System model id</param>
    /// <param name="schemaVersion">Schema version</param>
    global::System.IObservable<global::StrawberryShake.IOperationResult<ILatestSdmVersionResult>> Watch(
        string systemModelId, string schemaVersion, global::StrawberryShake.ExecutionStrategy? strategy = null);
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface ILatestSdmVersionResult
{
    /// <summary>
    /// The model property is marked nullable, so callers must check it for null before reading
    /// LatestVersion.
    /// </summary>
    ILatestSdmVersion_SysSdmSystemModelById? SysSdmSystemModelById { get; }
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface ILatestSdmVersion_SysSdmSystemModelById
{
    ILatestSdmVersion_SysSdmSystemModelById_LatestVersion LatestVersion { get; }
    string Id { get; }
    string Name { get; }
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface ILatestSdmVersion_SysSdmSystemModelById_LatestVersion
{
    int Version { get; }
    string DownloadUrl { get; }
    string Name { get; }
    string Id { get; }
    /// <summary>
    /// Includes SchemaVersion, which the exact-version query leaves out.
    /// </summary>
    string SchemaVersion { get; }
}
