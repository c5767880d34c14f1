/*
 * Builds and runs one fixed GraphQL query through StrawberryShake, taking a keyword, a page size
 * and an offset. DesPartSearchQueryDocument holds the operation text and its hash as a single
 * shared instance. DesPartSearchQuery turns the call arguments into a variables map, wraps it with
 * that instance in an OperationRequest, and hands the request to the injected executor. Each input
 * passes through a scalar formatter resolved once in the constructor, except null, which goes
 * through unchanged. ExecuteAsync and Watch share the same request-building path and differ only
 * in whether the executor returns one awaited result or an observable stream.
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
    /// Carries the query text and its identifying hash, and implements IDocument so the executor
    /// can read Kind, Body and Hash from it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class DesPartSearchQueryDocument
        : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// The algorithm label and digest identify this exact Body, and CreateRequest sends
        /// Hash.Value as the request id, so the digest and Body have to change together.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "7f4a18a0c3ed762b46d7f039f83f6903");

        /// <summary>
        /// Private so that Instance stays the only object of this type and every request refers to
        /// the same document.
        /// </summary>
        private DesPartSearchQueryDocument()
        {
        }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// The operation text encoded as UTF-8 bytes; Kind marks it as a query.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[]{113,117,101,114,121,32,68,101,115,80,97,114,116,83,101,97,114,99,104,40,36,107,101,121,119,111,114,100,58,32,83,116,114,105,110,103,44,32,36,112,97,103,101,83,105,122,101,58,32,73,110,116,44,32,36,111,102,102,115,101,116,58,32,83,116,114,105,110,103,41,32,123,32,100,101,115,80,97,114,116,83,101,97,114,99,104,40,119,104,101,114,101,58,32,123,32,107,101,121,119,111,114,100,58,32,36,107,101,121,119,111,114,100,44,32,112,97,114,116,80,114,111,118,105,100,101,114,115,58,32,123,32,104,97,115,67,117,115,116,111,109,80,97,114,116,80,114,111,118,105,100,101,114,58,32,116,114,117,101,32,125,32,125,44,32,102,105,114,115,116,58,32,36,112,97,103,101,83,105,122,101,44,32,97,102,116,101,114,58,32,36,111,102,102,115,101,116,41,32,123,32,95,95,116,121,112,101,110,97,109,101,32,110,111,100,101,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,108,111,99,97,108,83,117,112,112,108,121,80,97,114,116,32,123,32,95,95,116,121,112,101,110,97,109,101,32,112,114,111,118,105,100,101,114,73,100,32,115,101,108,108,101,114,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,111,109,112,97,110,121,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,111,109,112,97,110,121,73,100,32,110,97,109,101,32,125,32,111,102,102,101,114,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,101,108,105,103,105,98,108,101,82,101,103,105,111,110,32,102,97,99,116,111,114,121,76,101,97,100,68,97,121,115,32,105,110,118,101,110,116,111,114,121,76,101,118,101,108,32,109,111,113,32,111,102,102,101,114,73,100,32,111,114,100,101,114,77,117,108,116,105,112,108,101,32,112,97,99,107,97,103,105,110,103,32,115,107,117,32,117,112,100,97,116,101,100,32,99,108,105,99,107,85,114,108,32,112,114,105,99,101,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,117,114,114,101,110,99,121,32,112,114,105,99,101,32,113,117,97,110,116,105,116,121,32,125,32,125,32,125,32,109,97,110,117,102,97,99,116,117,114,101,114,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,111,109,112,97,110,121,73,100,32,110,97,109,101,32,125,32,109,112,110,32,99,97,116,101,103,111,114,121,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,97,116,101,103,111,114,121,73,100,32,110,97,109,101,32,112,97,114,101,110,116,67,97,116,101,103,111,114,121,73,100,32,112,97,116,104,32,125,32,125,32,99,117,115,116,111,109,80,97,114,116,32,123,32,95,95,116,121,112,101,110,97,109,101,32,112,114,111,118,105,100,101,114,73,100,32,109,97,110,117,102,97,99,116,117,114,101,114,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,111,109,112,97,110,121,73,100,32,110,97,109,101,32,125,32,109,112,110,32,115,101,108,108,101,114,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,111,109,112,97,110,121,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,111,109,112,97,110,121,73,100,32,110,97,109,101,32,125,32,99,117,115,116,111,109,80,97,114,116,83,111,117,114,99,101,32,123,32,95,95,116,121,112,101,110,97,109,101,32,110,97,109,101,32,112,97,114,116,83,111,117,114,99,101,71,117,105,100,32,125,32,111,102,102,101,114,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,101,108,105,103,105,98,108,101,82,101,103,105,111,110,32,102,97,99,116,111,114,121,76,101,97,100,68,97,121,115,32,105,110,118,101,110,116,111,114,121,76,101,118,101,108,32,109,111,113,32,111,102,102,101,114,73,100,32,111,114,100,101,114,77,117,108,116,105,112,108,101,32,112,97,99,107,97,103,105,110,103,32,115,107,117,32,117,112,100,97,116,101,100,32,99,108,105,99,107,85,114,108,32,112,114,105,99,101,115,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,117,114,114,101,110,99,121,32,112,114,105,99,101,32,113,117,97,110,116,105,116,121,32,125,32,125,32,125,32,99,97,116,101,103,111,114,121,32,123,32,95,95,116,121,112,101,110,97,109,101,32,99,97,116,101,103,111,114,121,73,100,32,110,97,109,101,32,112,97,114,101,110,116,67,97,116,101,103,111,114,121,73,100,32,112,97,116,104,32,125,32,125,32,109,112,110,32,109,97,110,117,102,97,99,116,117,114,101,114,78,97,109,101,32,100,101,115,99,114,105,112,116,105,111,110,32,105,100,32,105,109,97,103,101,85,114,108,32,125,32,112,97,103,101,73,110,102,111,32,123,32,95,95,116,121,112,101,110,97,109,101,32,101,110,100,67,117,114,115,111,114,32,104,97,115,78,101,120,116,80,97,103,101,32,104,97,115,80,114,101,118,105,111,117,115,80,97,103,101,32,115,116,97,114,116,67,117,114,115,111,114,32,125,32,116,111,116,97,108,67,111,117,110,116,32,125,32,125};

        public override string ToString()
        {
            // Copies the span into an array so GetString can decode it back to text.
            return global::System.Text.Encoding.UTF8.GetString(Body.ToArray());
        }

        /// <summary>
        /// Created once, when the type is first used, and shared by all requests.
        /// </summary>
        public static DesPartSearchQueryDocument Instance { get; } = new DesPartSearchQueryDocument();
    }

    /// <summary>
    /// Keeps no per-call state, so everything specific to a call lives in the request it builds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class DesPartSearchQuery
        : IDesPartSearchQuery
        , IOperationRequestFactory
    {
        /// <summary>
        /// Receives each built request and performs the transport and result handling.
        /// </summary>
        private readonly IOperationExecutor<IDesPartSearchResult> _operationExecutor;
        /// <summary>
        /// Serves both keyword and offset, since both are sent as String scalars.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;

        public DesPartSearchQuery(IOperationExecutor<IDesPartSearchResult> operationExecutor, global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // Formatters are looked up once here rather than on every call.
            _stringFormatter = serializerResolver.GetInputValueFormatter(global::StrawberryShake.Serialization.ScalarNames.String);

            _intFormatter = serializerResolver.GetInputValueFormatter(global::StrawberryShake.Serialization.ScalarNames.Int);

        }

        /// <summary>
        /// Tells code that only sees IOperationRequestFactory which result type its requests
        /// produce.
        /// </summary>
        Type IOperationRequestFactory.ResultType => typeof(IDesPartSearchResult);

        /// <summary>
        /// Builds a fresh request from the three arguments and awaits one result, passing
        /// cancellationToken straight through.
        /// </summary>
        public async Task<global::StrawberryShake.IOperationResult<IDesPartSearchResult>> ExecuteAsync(global::System.String keyword, global::System.Int32? pageSize, global::System.String offset, global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(keyword, pageSize, offset);

            // ConfigureAwait(false) keeps the continuation off any captured synchronization
            // context, since nothing after the await needs it.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the same request as ExecuteAsync but returns the executor's observable, forwarding
        /// strategy unchanged, null included.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<IDesPartSearchResult>> Watch(global::System.String keyword, global::System.Int32? pageSize, global::System.String offset, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest(keyword, pageSize, offset);

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::System.String keyword, global::System.Int32? pageSize, global::System.String offset)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // The keys are the variable names the operation text refers to, so renaming one here
            // without the same change to Body breaks the binding. A null argument still adds its
            // key, with a null value.
            variables.Add("keyword", FormatKeyword(keyword));
            variables.Add("pageSize", FormatPageSize(pageSize));
            variables.Add("offset", FormatOffset(offset));

            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared by the typed path and IOperationRequestFactory.Create, it takes the map as given
        /// and does no formatting of its own.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
        {
            // The hash value serves as the request id and the string names the operation, while
            // RequestStrategy.Default leaves the send strategy to the client default.
            return new global::StrawberryShake.OperationRequest(
                DesPartSearchQueryDocument.Instance.Hash.Value,
                "DesPartSearch",
                DesPartSearchQueryDocument.Instance,
                variables,
                null,
                global::StrawberryShake.RequestStrategy.Default);
        }

        /// <summary>
        /// Returns null unchanged instead of formatting it, so the request carries a null keyword
        /// rather than failing. Any other string goes through the String formatter.
        /// </summary>
        private object? FormatKeyword(global::System.String? value)
        {
            if (value == null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// For a pageSize of 20, the Int formatter receives the value 20. A null pageSize skips the
        /// formatter and is stored as null.
        /// </summary>
        private object? FormatPageSize(global::System.Int32? value)
        {
            if (value == null)
            {
                return value;
            }

            return _intFormatter.Format(value);
        }

        /// <summary>
        /// Follows the same rule as FormatKeyword: null passes through, and anything else is
        /// formatted as a String scalar.
        /// </summary>
        private object? FormatOffset(global::System.String? value)
        {
            if (value == null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Builds a request from a ready-made variables map and skips the Format methods, so the
        /// values must already be in formatted form.
        /// </summary>
        global::StrawberryShake.OperationRequest IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) => CreateRequest(variables);
    }
}
