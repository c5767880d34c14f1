using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using System.Threading;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISupRefDesignByIdQuery
        : global::StrawberryShake.IOperationRequestFactory
    {
        global::System.Threading.Tasks.Task<
            global::StrawberryShake.IOperationResult<
                Melnotro.PlatformAPIClient.ISupRefDesignByIdResult
            >
        > ExecuteAsync(
            System.String id,
            global::System.Threading.CancellationToken cancellationToken = default);

        global::System.IObservable<
            global::StrawberryShake.IOperationResult<
                Melnotro.PlatformAPIClient.ISupRefDesignByIdResult
            >
        > Watch(
            System.String id,
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }
}
