/*
 * Builds and sends the SolSolutionsByPage query, which takes a name plus a page number and a page
 * size. ExecuteAsync and Watch both turn their three arguments into an OperationRequest through
 * the same CreateRequest path and then hand it to the injected operation executor. ExecuteAsync
 * awaits a single result, while Watch returns an observable that the executor feeds according to
 * the chosen strategy. The formatters, looked up from the serializer resolver at construction,
 * turn each argument into the value stored under its variable name.
 */
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable NU1605 // Warning As Error: Detected package downgrade
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPageQuery : global::Melnotro.PlatformAPIClient.ISolSolutionsByPageQuery
    {
        private readonly global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;

        public SolSolutionsByPageQuery(global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Only the executor is checked for null here; serializerResolver is used directly, so
            // a null resolver fails on the next line with a NullReferenceException rather than an
            // ArgumentNullException.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // Formatters are resolved once per instance by their GraphQL scalar names and reused
            // for every request; both page arguments share the Int formatter.
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        /// <inheritdoc />
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult);

        /// <inheritdoc />
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>> ExecuteAsync(
            string name, int pageNumber, int pageSize, 
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(name, pageNumber, pageSize);

            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>> Watch(
            string name, int pageNumber, int pageSize, 
            global:: System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            var request = CreateRequest(name, pageNumber, pageSize);

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// For example, ("pumps", 2, 25) gives a dictionary with the keys name, pageNumber and
        /// pageSize, each holding its formatted value; Add would throw on a repeated key, but each
        /// key is added only once.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(string name, int pageNumber, int pageSize)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object>();

            variables.Add("name", FormatName(name));
            variables.Add("pageNumber", FormatPageNumber(pageNumber));
            variables.Add("pageSize", FormatPageSize(pageSize));

            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            // The request id is the hash of the query document and the name is the fixed operation
            // name, so every request from this class points at the same document and only its
            // variables differ.
            return new global::StrawberryShake.OperationRequest(
                id: global::Melnotro.PlatformAPIClient.SolSolutionsByPageQueryDocument.Instance.Hash.Value,
                name: "SolSolutionsByPage",
                document: global::Melnotro.PlatformAPIClient.SolSolutionsByPageQueryDocument.Instance,
                variables: variables,
                uploads: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);
        }

        private object? FormatName(string? value)
        {
            // A null name is not formatted, so the variables dictionary holds null for name
            // instead of a formatted string.
            if (value is null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        private object? FormatPageNumber(int value)
        {
            return _intFormatter.Format(value);
        }

        private object? FormatPageSize(int value)
        {
            return _intFormatter.Format(value);
        }

        /// <inheritdoc />
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables) => CreateRequest(variables);
    }
}

#pragma warning restore CS1573
#pragma warning restore NU1605
#pragma warning restore CS1591
