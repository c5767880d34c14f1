/*
 * Builds and sends the SupRefDesignById query, which takes a single id. ExecuteAsync and Watch
 * both pass the id through CreateRequest, where FormatId checks it and formats it with the ID
 * scalar formatter. Each then hands the finished request to the injected executor: ExecuteAsync
 * awaits one result, while Watch returns an observable.
 */
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable NU1605 // Warning As Error: Detected package downgrade
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignByIdQuery : global::Melnotro.PlatformAPIClient.ISupRefDesignByIdQuery
    {
        private readonly global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter;

        public SupRefDesignByIdQuery(global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // The formatter is looked up once under the scalar name ID; only the executor is
            // checked, so a null serializerResolver fails here with a NullReferenceException.
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
        }

        /// <inheritdoc />
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult);

        /// <inheritdoc />
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>> ExecuteAsync(
            string id, 
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            // Because FormatId runs inside CreateRequest, a null id throws before anything reaches
            // the executor, for ExecuteAsync and Watch alike.
            var request = CreateRequest(id);

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult>> Watch(
            string id, 
            global:: System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            // Watch also formats the id right away, so a null id throws when Watch is called, not
            // when the observable is subscribed.
            var request = CreateRequest(id);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(string id)
        {
            // For example, ExecuteAsync("42") yields a dictionary with the single key id holding
            // the ID-formatted value of "42".
            var variables = new global::System.Collections.Generic.Dictionary<string, object>();

            variables.Add("id", FormatId(id));

            return CreateRequest(variables);
        }

        /// <summary>
        /// The id is the document hash and the name is fixed, so requests differ only in their id
        /// variable.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: global::Melnotro.PlatformAPIClient.SupRefDesignByIdQueryDocument.Instance.Hash.Value,
                name: "SupRefDesignById",
                document: global::Melnotro.PlatformAPIClient.SupRefDesignByIdQueryDocument.Instance,
                variables: variables,
                uploads: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);
        }

        /// <summary>
        /// Unlike the name in SolSolutionsByPageQuery, the id is required: null is rejected here
        /// instead of being stored as a null variable.
        /// </summary>
        private object FormatId(string value)
        {
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _iDFormatter.Format(value);
        }

        /// <inheritdoc />
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object> variables) => CreateRequest(variables);
    }
}

#pragma warning restore CS1573
#pragma warning restore NU1605
#pragma warning restore CS1591
