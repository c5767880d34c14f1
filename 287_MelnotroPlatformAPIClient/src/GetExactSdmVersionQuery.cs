/*
 * Builds and runs a GraphQL query that takes one required argument, a system model id sent as an
 * ID scalar. GetExactSdmVersionQueryDocument holds the operation text and hash as one shared
 * instance. GetExactSdmVersionQuery formats the argument, wraps it in an OperationRequest and
 * passes it to the injected executor, either awaiting one result or returning an observable. A
 * null id is refused before any request is built.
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
    /// <summary>
    /// Document for this operation; the private constructor makes Instance its only object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class GetExactSdmVersionQueryDocument
        : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// CreateRequest sends this as the request id, so it has to match this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "6b78c877b5ce610b73f4e77b36df11a8");

        private GetExactSdmVersionQueryDocument()
        {
        }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// The operation text as UTF-8 bytes; ToString decodes the same bytes back to text.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[]{113,117,101,114,121,32,71,101,116,69,120,97,99,116,83,100,109,86,101,114,115,105,111,110,40,36,115,121,115,116,101,109,77,111,100,101,108,73,100,58,32,73,68,33,41,32,123,32,115,121,115,83,100,109,83,121,115,116,101,109,77,111,100,101,108,86,101,114,115,105,111,110,66,121,73,100,40,105,100,58,32,36,115,121,115,116,101,109,77,111,100,101,108,73,100,41,32,123,32,95,95,116,121,112,101,110,97,109,101,32,100,111,119,110,108,111,97,100,85,114,108,32,105,100,32,110,97,109,101,32,118,101,114,115,105,111,110,32,125,32,125};

        public override string ToString()
        {
            return global::System.Text.Encoding.UTF8.GetString(Body.ToArray());
        }

        public static GetExactSdmVersionQueryDocument Instance { get; } = new GetExactSdmVersionQueryDocument();
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class GetExactSdmVersionQuery
        : IGetExactSdmVersionQuery
        , IOperationRequestFactory
    {
        private readonly IOperationExecutor<IGetExactSdmVersionResult> _operationExecutor;
        /// <summary>
        /// Resolved by the literal name "ID", the scalar the id argument is sent as.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter;

        public GetExactSdmVersionQuery(IOperationExecutor<IGetExactSdmVersionResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");

        }

        Type IOperationRequestFactory.ResultType => typeof(IGetExactSdmVersionResult);

        /// <summary>
        /// Runs the query once for the given id. A null id throws ArgumentNullException from
        /// FormatSystemModelId before the executor is reached.
        /// </summary>
        public async Task<global::StrawberryShake.IOperationResult<IGetExactSdmVersionResult>> ExecuteAsync(global::System.String systemModelId, global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(systemModelId);

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the same request as ExecuteAsync but returns the executor's observable,
        /// forwarding strategy as given.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<IGetExactSdmVersionResult>> Watch(global::System.String systemModelId, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(systemModelId);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.String systemModelId)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // The single entry's key is the operation's variable name, and its value is the
            // formatted id, which is never null at this point.
            variables.Add("systemModelId", FormatSystemModelId(systemModelId));

            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared with IOperationRequestFactory.Create, it wraps the map as is, using the document
        /// hash as the id together with the operation name.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            return new global::StrawberryShake.OperationRequest(
                GetExactSdmVersionQueryDocument.Instance.Hash.Value,
                "GetExactSdmVersion",
                GetExactSdmVersionQueryDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        /// <summary>
        /// The id is required, so null throws here instead of passing through the way the optional
        /// inputs of the other queries do. Any other string goes through the ID formatter.
        /// </summary>
        private object? FormatSystemModelId(global::System.String value)
        {
            if (value == null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _iDFormatter.Format(value);
        }

        /// <summary>
        /// Takes a prepared map without formatting or the null check, so its values must already be
        /// formatted and the id present.
        /// </summary>
        global::StrawberryShake.OperationRequest IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) => CreateRequest(variables);
    }
}
