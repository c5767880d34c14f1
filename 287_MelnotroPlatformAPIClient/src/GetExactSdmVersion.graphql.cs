/*
 * Declares the query that fetches one system-model version by its id, together with the shape of
 * the answer. ExecuteAsync returns a single result task. Watch yields an observable of results for
 * the same id. The answer is one SysSdmSystemModelVersionById object with download URL, id, name
 * and version number.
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
public interface IGetExactSdmVersionQuery : global::StrawberryShake.IOperationRequestFactory
{
    /// <summary>
    /// Query exact sdm version by id async
    /// </summary>
    /// <param name="systemModelId">System model id</param>
    Task<global::StrawberryShake.IOperationResult<IGetExactSdmVersionResult>> ExecuteAsync(string systemModelId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Query exact sdm version by id watch
    /// </summary>
    /// <param name="systemModelId">System model id</param>
    global::System.IObservable<global::StrawberryShake.IOperationResult<IGetExactSdmVersionResult>> Watch(
        string systemModelId, global::StrawberryShake.ExecutionStrategy? strategy = null);
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface IGetExactSdmVersionResult
{
    IGetExactSdmVersion_SysSdmSystemModelVersionById SysSdmSystemModelVersionById { get; }
}

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
public interface IGetExactSdmVersion_SysSdmSystemModelVersionById
{
    /// <summary>
    /// Unlike the latest-version query, this shape has no SchemaVersion, so the schema of the
    /// fetched version cannot be read from this result.
    /// </summary>
    string DownloadUrl { get; }
    string Id { get; }
    string Name { get; }
    int Version { get; }
}
