/*
 * Builds and sends the SolSolutions query, which takes no arguments. ExecuteAsync awaits one
 * result from the injected executor, and Watch returns an observable for the same request. Both
 * build the request through the parameterless CreateRequest, so each call sends an identical
 * request.
 */
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable NU1605 // Warning As Error: Detected package downgrade
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsQuery : global::Melnotro.PlatformAPIClient.ISolSolutionsQuery
    {
        private readonly global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISolSolutionsResult> _operationExecutor;

        public SolSolutionsQuery(global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISolSolutionsResult> operationExecutor)
        {
            // The executor is the only dependency; no serializer resolver is needed because there
            // are no variables to format.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        /// <inheritdoc />
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ISolSolutionsResult);

        /// <inheritdoc />
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>> ExecuteAsync(
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest();

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>> Watch(
            global:: System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            var request = CreateRequest();

            // strategy is passed through unchanged, and what a null strategy means is left to the
            // executor.
            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Forwards to the dictionary overload with null, the only value this class itself passes.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest()
            => CreateRequest(variables: null);

        /// <summary>
        /// The variables argument is not read: the request is always built with null variables, so
        /// any dictionary supplied through IOperationRequestFactory.Create has no effect on what is
        /// sent.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            // The id comes from the document hash and the name is fixed, which makes this request
            // the same on every call.
            return new global::StrawberryShake.OperationRequest(
                id: global::Melnotro.PlatformAPIClient.SolSolutionsQueryDocument.Instance.Hash.Value,
                name: "SolSolutions",
                document: global::Melnotro.PlatformAPIClient.SolSolutionsQueryDocument.Instance,
                variables: null,
                uploads: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);
        }

        /// <inheritdoc />
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables) => CreateRequest();
    }
}

#pragma warning restore CS1573
#pragma warning restore NU1605
#pragma warning restore CS1591
