namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

/// <summary>
/// Runs the server requests of the searches off the caller's thread.
/// </summary>
internal class RequestRunner
{
    public Task<TResult> ExecuteAsync<TRequest, TResult>(Func<TRequest, CancellationToken, TResult> send, TRequest request, CancellationToken cancellationToken) =>
        Task.Run(() => send(request, cancellationToken), cancellationToken);
}
