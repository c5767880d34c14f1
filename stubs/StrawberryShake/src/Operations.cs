// Stand-in for the StrawberryShake GraphQL client runtime (not served by any registry here): the
// operation side that part 287's generated code calls. Written from 287's callers: a request
// (document, variables), its result (data, errors), the result data factories and builders, the
// storeless executor that sends a request over the HTTP connection and builds the result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake.Transport.Http;

namespace StrawberryShake
{
    public enum OperationKind { Query, Mutation, Subscription }

    public enum RequestStrategy { Default, PersistedQuery, AutomaticPersistedQuery }

    public enum ExecutionStrategy { NetworkOnly, CacheAndNetwork, CacheFirst }

    public readonly struct DocumentHash
    {
        public DocumentHash(string algorithm, string value)
        {
            Algorithm = algorithm;
            Value = value;
        }

        public string Algorithm { get; }
        public string Value { get; }
    }

    /// <summary>A GraphQL operation's document: its kind, text (UTF-8) and hash.</summary>
    public interface IDocument
    {
        OperationKind Kind { get; }
        ReadOnlySpan<byte> Body { get; }
        DocumentHash Hash { get; }
    }

    public sealed class OperationRequest
    {
        public OperationRequest(string id, string name, IDocument document,
            IReadOnlyDictionary<string, object> variables = null, IReadOnlyDictionary<string, Upload?> uploads = null,
            RequestStrategy strategy = RequestStrategy.Default)
        {
            Id = id;
            Name = name;
            Document = document;
            // The uploads argument is dropped here, while StrawberryShake's OperationRequest keeps
            // it as its Files.
            Variables = variables ?? new Dictionary<string, object>();
            Strategy = strategy;
        }

        public string Id { get; }
        public string Name { get; }
        public IDocument Document { get; }
        public IReadOnlyDictionary<string, object> Variables { get; }
        public RequestStrategy Strategy { get; }
    }

    /// <summary>A file a request uploads (no operation of the tree uploads one).</summary>
    public readonly struct Upload { }

    public interface IOperationRequestFactory
    {
        Type ResultType { get; }
        OperationRequest Create(IReadOnlyDictionary<string, object> variables);
    }

    public interface IClientError
    {
        string Message { get; }
        string Code { get; }
        IReadOnlyList<object> Path { get; }
        Exception Exception { get; }
    }

    public sealed class ClientError : IClientError
    {
        public ClientError(string message, string code = null, IReadOnlyList<object> path = null,
            Exception exception = null)
        {
            Message = message;
            Code = code;
            Path = path;
            Exception = exception;
        }

        public string Message { get; }
        public string Code { get; }
        public IReadOnlyList<object> Path { get; }
        public Exception Exception { get; }
    }

    public class GraphQLClientException : Exception
    {
        public GraphQLClientException(string message)
            : this(new ClientError(message)) { }

        public GraphQLClientException(params IClientError[] errors)
            : this((IEnumerable<IClientError>)errors) { }

        public GraphQLClientException(IEnumerable<IClientError> errors)
            : base(errors?.FirstOrDefault()?.Message ?? "The operation failed.")
        {
            Errors = errors?.ToArray() ?? Array.Empty<IClientError>();
        }

        public IReadOnlyList<IClientError> Errors { get; }
    }

    public interface IOperationResult
    {
        object Data { get; }
        IReadOnlyList<IClientError> Errors { get; }
    }

    public interface IOperationResult<out T> : IOperationResult where T : class
    {
        new T Data { get; }
    }

    public sealed class OperationResult<T> : IOperationResult<T> where T : class
    {
        /// <summary>
        /// Only the data and the errors are kept here, while StrawberryShake's result also carries
        /// its data info, data factory, extensions and context data.
        /// </summary>
        public OperationResult(T data, IReadOnlyList<IClientError> errors)
        {
            Data = data;
            Errors = errors ?? Array.Empty<IClientError>();
        }

        public T Data { get; }
        object IOperationResult.Data => Data;
        public IReadOnlyList<IClientError> Errors { get; }
    }

    public static class OperationResultExtensions
    {
        /// <summary>Throws a <see cref="GraphQLClientException"/> with the result's errors, if it has any.</summary>
        public static void EnsureNoErrors(this IOperationResult result)
        {
            if (result.Errors.Count > 0)
                throw new GraphQLClientException(result.Errors);
        }
    }

    public readonly struct EntityId
    {
        public EntityId(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>The entity store's state (the storeless client keeps none).</summary>
    public interface IEntityStoreSnapshot { }

    /// <summary>A result's data as read from the answer, before the result objects are made from it.</summary>
    public interface IOperationResultDataInfo
    {
        IReadOnlyCollection<EntityId> EntityIds { get; }
        ulong Version { get; }
        IOperationResultDataInfo WithVersion(ulong version);
    }

    public interface IOperationResultDataFactory
    {
        Type ResultType { get; }
        object Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot);
    }

    public interface IOperationResultDataFactory<out TResultData> : IOperationResultDataFactory
    {
        TResultData Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot = null);
    }

    /// <summary>A transport's answer: the body read, or the exception that stopped it.</summary>
    public sealed class Response<TBody> : IDisposable where TBody : class
    {
        public Response(TBody body, Exception exception)
        {
            Body = body;
            Exception = exception;
        }

        public TBody Body { get; }
        public Exception Exception { get; }

        public void Dispose() => (Body as IDisposable)?.Dispose();
    }

    public interface IOperationResultBuilder<TResponseBody, TResultData>
        where TResponseBody : class where TResultData : class
    {
        IOperationResult<TResultData> Build(Response<TResponseBody> response);
    }

    /// <summary>
    /// Builds a result from a GraphQL answer: its "errors" as client errors, its "data" through
    /// <see cref="BuildData"/> and the result data factory; a transport failure as one error.
    /// </summary>
    public abstract class OperationResultBuilder<TResultData> : IOperationResultBuilder<JsonDocument, TResultData>
        where TResultData : class
    {
        protected abstract IOperationResultDataFactory<TResultData> ResultDataFactory { get; }

        protected abstract IOperationResultDataInfo BuildData(JsonElement obj);

        public IOperationResult<TResultData> Build(Response<JsonDocument> response)
        {
            TResultData data = null;
            var errors = new List<IClientError>();
            try
            {
                if (response.Body != null)
                {
                    var root = response.Body.RootElement;
                    if (root.TryGetProperty("data", out var dataElement) && dataElement.ValueKind == JsonValueKind.Object)
                    {
                        data = ResultDataFactory.Create(BuildData(dataElement));
                    }
                    if (root.TryGetProperty("errors", out var errorsElement) && errorsElement.ValueKind == JsonValueKind.Array)
                        errors.AddRange(errorsElement.EnumerateArray().Select(ParseError));
                }
            }
            catch (Exception ex)
            {
                errors.Add(new ClientError(ex.Message, exception: ex));
            }

            if (response.Exception != null && errors.Count == 0)
                errors.Add(new ClientError(response.Exception.Message, exception: response.Exception));

            return new OperationResult<TResultData>(data, errors);
        }

        private static IClientError ParseError(JsonElement error)
        {
            var message = error.TryGetProperty("message", out var m) ? m.GetString() : "Unknown error.";
            string code = null;
            if (error.TryGetProperty("extensions", out var ext) && ext.ValueKind == JsonValueKind.Object
                && ext.TryGetProperty("code", out var c) && c.ValueKind == JsonValueKind.String)
                code = c.GetString();
            IReadOnlyList<object> path = null;
            if (error.TryGetProperty("path", out var p) && p.ValueKind == JsonValueKind.Array)
                path = p.EnumerateArray().Select(e => e.ValueKind == JsonValueKind.Number ? (object)e.GetInt32() : e.GetString()).ToList();
            // Only the message, code and path are kept here, while StrawberryShake's result
            // builder also keeps the error's locations and extensions.
            return new ClientError(message, code, path);
        }
    }

    /// <summary>Patches a result with deferred parts of an answer (the operations here have none).</summary>
    public interface IResultPatcher<TResponseBody> where TResponseBody : class { }

    public interface IOperationExecutor<TResultData> where TResultData : class
    {
        Task<IOperationResult<TResultData>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default);
        IObservable<IOperationResult<TResultData>> Watch(OperationRequest request, ExecutionStrategy? strategy = null);
    }

    /// <summary>Sends each request over the connection and builds its result; keeps no entity store.</summary>
    public sealed class StorelessOperationExecutor<TData, TResult> : IOperationExecutor<TResult>
        where TData : class where TResult : class
    {
        private readonly IConnection<TData> _connection;
        private readonly Func<IOperationResultBuilder<TData, TResult>> _resultBuilder;
        private readonly Func<IResultPatcher<TData>> _resultPatcher;

        public StorelessOperationExecutor(IConnection<TData> connection,
            Func<IOperationResultBuilder<TData, TResult>> resultBuilder, Func<IResultPatcher<TData>> resultPatcher)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
            _resultBuilder = resultBuilder ?? throw new ArgumentNullException(nameof(resultBuilder));
            _resultPatcher = resultPatcher ?? throw new ArgumentNullException(nameof(resultPatcher));
        }

        public async Task<IOperationResult<TResult>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default)
        {
            // One response is read and built, and the result patcher is never called, while
            // StrawberryShake's executor reads each response the connection streams and uses the
            // patcher to merge deferred parts into the result.
            using (var response = await _connection.SendAsync(request, cancellationToken).ConfigureAwait(false))
                return _resultBuilder().Build(response);
        }

        public IObservable<IOperationResult<TResult>> Watch(OperationRequest request, ExecutionStrategy? strategy = null)
            => new SingleResult(this, request);

        /// <summary>The one result of a storeless request, pushed to each subscriber.</summary>
        private sealed class SingleResult : IObservable<IOperationResult<TResult>>
        {
            private readonly StorelessOperationExecutor<TData, TResult> _executor;
            private readonly OperationRequest _request;

            public SingleResult(StorelessOperationExecutor<TData, TResult> executor, OperationRequest request)
            {
                _executor = executor;
                _request = request;
            }

            public IDisposable Subscribe(IObserver<IOperationResult<TResult>> observer)
            {
                var cancellation = new CancellationTokenSource();
                _executor.ExecuteAsync(_request, cancellation.Token).ContinueWith(t =>
                {
                    if (t.IsFaulted) observer.OnError(t.Exception.GetBaseException());
                    else if (!t.IsCanceled) { observer.OnNext(t.Result); observer.OnCompleted(); }
                }, TaskScheduler.Default);
                return cancellation;
            }
        }
    }
}
