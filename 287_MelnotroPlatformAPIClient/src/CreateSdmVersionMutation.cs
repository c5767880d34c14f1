/*
 * Builds and sends the CreateSdmVersion GraphQL mutation through StrawberryShake. ExecuteAsync and
 * Watch both call CreateRequest, which formats each argument into a variables dictionary. That
 * dictionary is then wrapped, together with the shared mutation document and its hash, in an
 * OperationRequest for the executor to run or observe. The formatters are resolved once in the
 * constructor by GraphQL scalar name and shared by every later call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class CreateSdmVersionMutation : global::Melnotro.PlatformAPIClient.ICreateSdmVersionMutation, global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Receives every request this class builds; the constructor rejects a null executor.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult> _operationExecutor;

        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter;

        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;

        public CreateSdmVersionMutation(
            global::StrawberryShake.IOperationExecutor<global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // Formatters are looked up by GraphQL scalar name; versionId and schemaVersion both
            // use _stringFormatter.
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        /// <summary>
        /// Lets generic factory consumers know which result interface a request from Create yields.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult);

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult>> ExecuteAsync(
            string id,
            string versionId,
            int version,
            string? schemaVersion,
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(id, versionId, version, schemaVersion);

            // ConfigureAwait(false) means the continuation does not need the caller's
            // synchronization context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult>> Watch(string id, string versionId, int version, string? schemaVersion, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            var request = CreateRequest(id, versionId, version, schemaVersion);

            // The strategy is passed through unchanged; when omitted it is null.
            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(string id, string versionId, int version, string? schemaVersion)
        {
            // Keys must match the variable names declared in the mutation document. All four keys
            // are always added, so a null schemaVersion is still sent as an explicit null.
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("id", FormatId(id));
            variables.Add("versionId", FormatVersionId(versionId));
            variables.Add("version", FormatVersion(version));
            variables.Add("schemaVersion", FormatSchemaVersion(schemaVersion));
            return CreateRequest(variables);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            // The document hash doubles as the request id, and "CreateSdmVersion" is the operation
            // name.
            return new global::StrawberryShake.OperationRequest(
                Melnotro.PlatformAPIClient.CreateSdmVersionMutationDocument.Instance.Hash.Value,
                "CreateSdmVersion",
                Melnotro.PlatformAPIClient.CreateSdmVersionMutationDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        private object FormatId(string value)
        {
            // id and versionId are required. From ExecuteAsync the exception surfaces through the
            // returned Task; from Watch it is thrown directly, and no request is built in either
            // case.
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _iDFormatter.Format(value);
        }

        private object FormatVersionId(string value)
        {
            if (value is null)
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _stringFormatter.Format(value);
        }

        private object FormatVersion(int value)
        {
            // An int can never be null, so no check is needed here.
            return _intFormatter.Format(value);
        }

        private object? FormatSchemaVersion(string? value)
        {
            // A null schemaVersion bypasses the formatter and is stored as null.
            if (value == null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Used by the StrawberryShake runtime with prebuilt variables, so the per-argument
        /// formatting and null checks are skipped.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            return CreateRequest(variables);
        }
    }
}
