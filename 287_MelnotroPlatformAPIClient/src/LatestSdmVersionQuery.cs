/*
 * Builds and runs a GraphQL query with two inputs: a required system model id sent as an ID scalar
 * and an optional schema version sent as a String. LatestSdmVersionQueryDocument holds the
 * operation text and hash as one shared instance. LatestSdmVersionQuery formats both arguments
 * into a variables map, wraps it in an OperationRequest and passes it to the injected executor. A
 * null id is rejected with ArgumentNullException before the executor is called, while a null
 * schema version is sent as a null value. ExecuteAsync and Watch build identical requests and
 * differ only in awaiting one result versus returning an observable.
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
    public class LatestSdmVersionQueryDocument
        : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Used as the request id, so it must change together with Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "6b7d155b19cbddfa69e1c1f7bbdb8b8a");

        private LatestSdmVersionQueryDocument()
        {
        }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// The operation text as UTF-8 bytes, which ToString decodes.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[]{113,117,101,114,121,32,76,97,116,101,115,116,83,100,109,86,101,114,115,105,111,110,40,36,115,121,115,116,101,109,77,111,100,101,108,73,100,58,32,73,68,33,44,32,36,115,99,104,101,109,97,86,101,114,115,105,111,110,58,32,83,116,114,105,110,103,41,32,123,32,115,121,115,83,100,109,83,121,115,116,101,109,77,111,100,101,108,66,121,73,100,40,105,100,58,32,36,115,121,115,116,101,109,77,111,100,101,108,73,100,41,32,123,32,95,95,116,121,112,101,110,97,109,101,32,108,97,116,101,115,116,86,101,114,115,105,111,110,32,123,32,95,95,116,121,112,101,110,97,109,101,32,118,101,114,115,105,111,110,32,100,111,119,110,108,111,97,100,85,114,108,40,115,99,104,101,109,97,86,101,114,115,105,111,110,58,32,36,115,99,104,101,109,97,86,101,114,115,105,111,110,41,32,110,97,109,101,32,105,100,32,115,99,104,101,109,97,86,101,114,115,105,111,110,32,125,32,105,100,32,110,97,109,101,32,125,32,125};

        public override string ToString()
        {
            return global::System.Text.Encoding.UTF8.GetString(Body.ToArray());
        }

        /// <summary>
        /// The only instance, ensured by the private constructor and shared by every request.
        /// </summary>
        public static LatestSdmVersionQueryDocument Instance { get; } = new LatestSdmVersionQueryDocument();
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class LatestSdmVersionQuery
        : ILatestSdmVersionQuery
        , IOperationRequestFactory
    {
        private readonly IOperationExecutor<ILatestSdmVersionResult> _operationExecutor;
        /// <summary>
        /// Holds one formatter per scalar kind, ID for the model id and String for the schema
        /// version, both resolved once in the constructor.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        public LatestSdmVersionQuery(IOperationExecutor<ILatestSdmVersionResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");

            _stringFormatter = serializerResolver.GetInputValueFormatter(global::StrawberryShake.Serialization.ScalarNames.String);

        }

        Type IOperationRequestFactory.ResultType => typeof(ILatestSdmVersionResult);

        /// <summary>
        /// Builds a request and awaits one result. With a null systemModelId it throws before
        /// anything is sent.
        /// </summary>
        public async Task<global::StrawberryShake.IOperationResult<ILatestSdmVersionResult>> ExecuteAsync(global::System.String systemModelId, global::System.String schemaVersion, global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(systemModelId, schemaVersion);

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the same request as ExecuteAsync as an observable, forwarding strategy
        /// unchanged.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<ILatestSdmVersionResult>> Watch(global::System.String systemModelId, global::System.String schemaVersion, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(systemModelId, schemaVersion);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.String systemModelId, global::System.String schemaVersion)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // Entries are added in argument order with the id first, so a null id throws before
            // the schema version is formatted.
            variables.Add("systemModelId", FormatSystemModelId(systemModelId));
            // A null schemaVersion still adds the key, with a null value.
            variables.Add("schemaVersion", FormatSchemaVersion(schemaVersion));

            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared with IOperationRequestFactory.Create, it wraps the map as given under this
        /// document's hash and operation name.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            return new global::StrawberryShake.OperationRequest(
                LatestSdmVersionQueryDocument.Instance.Hash.Value,
                "LatestSdmVersion",
                LatestSdmVersionQueryDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        /// <summary>
        /// Treats the id as a required input: null throws, and any other value, for example the
        /// string "42", is handed to the ID formatter.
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
        /// Treats the schema version as an optional input: null is returned as is, and any other
        /// string goes through the String formatter.
        /// </summary>
        private object? FormatSchemaVersion(global::System.String? value)
        {
            if (value == null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Bypasses the Format methods and the null check, so the map must already hold formatted
        /// values, including the id.
        /// </summary>
        global::StrawberryShake.OperationRequest IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) => CreateRequest(variables);
    }
}
