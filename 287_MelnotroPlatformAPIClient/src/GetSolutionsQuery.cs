/*
 * Builds and runs a GraphQL query that takes no arguments. GetSolutionsQueryDocument holds the
 * operation text and hash as one shared instance. GetSolutionsQuery wraps that instance in an
 * OperationRequest with no variables and hands it to the injected executor, either awaiting one
 * result or returning an observable. With nothing to format, the query needs no serializer
 * resolver.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class GetSolutionsQueryDocument
        : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// CreateRequest sends Hash.Value as the request id, so the digest must change whenever
        /// Body does.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "30efa0b7f780881193435c145dd4ad81");

        private GetSolutionsQueryDocument()
        {
        }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// The operation text as UTF-8 bytes, which ToString turns back into a string.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[]{113,117,101,114,121,32,71,101,116,83,111,108,117,116,105,111,110,115,32,123,32,115,111,108,83,111,108,117,116,105,111,110,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,105,100,32,110,97,109,101,32,100,101,115,99,114,105,112,116,105,111,110,32,105,115,83,99,97,102,102,111,108,100,105,110,103,32,125,32,125};

        public override string ToString()
        {
            return global::System.Text.Encoding.UTF8.GetString(Body.ToArray());
        }

        /// <summary>
        /// The single shared document; the private constructor keeps it the only one.
        /// </summary>
        public static GetSolutionsQueryDocument Instance { get; } = new GetSolutionsQueryDocument();
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class GetSolutionsQuery
        : IGetSolutionsQuery
        , IOperationRequestFactory
    {
        private readonly IOperationExecutor<IGetSolutionsResult> _operationExecutor;

        /// <summary>
        /// Takes only the executor, because no input values need formatting.
        /// </summary>
        public GetSolutionsQuery(IOperationExecutor<IGetSolutionsResult> operationExecutor)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        Type IOperationRequestFactory.ResultType => typeof(IGetSolutionsResult);

        /// <summary>
        /// Each call builds a new request and awaits one result, with cancellationToken going
        /// straight to the executor.
        /// </summary>
        public async Task<global::StrawberryShake.IOperationResult<IGetSolutionsResult>> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest();

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the same request as ExecuteAsync as the executor's observable, forwarding
        /// strategy as given.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<IGetSolutionsResult>> Watch(global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest();

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest()
        {
            return CreateRequest(null);
        }

        /// <summary>
        /// Always builds the request with null variables, whatever map it receives.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                GetSolutionsQueryDocument.Instance.Hash.Value,
                "GetSolutions",
                GetSolutionsQueryDocument.Instance,
                null,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        /// <summary>
        /// Routes through the parameterless CreateRequest, so a map passed in here does not reach
        /// the request.
        /// </summary>
        global::StrawberryShake.OperationRequest IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) => CreateRequest();
    }
}
