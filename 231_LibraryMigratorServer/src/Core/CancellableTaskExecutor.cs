using System;
using System.Threading;
using System.Threading.Tasks;

namespace LibraryMigrator.Server.Core;

/// <summary>
/// Every action started between two Cancel calls shares one token, so Cancel stops all of them.
/// </summary>
public class CancellableTaskExecutor
{
    private CancellationTokenSource cts;
    private CancellationToken token;

    public CancellableTaskExecutor()
    {
        CreateSourceAndToken();
    }

    /// <summary>
    /// Runs the provided action until either finished or cancelled with the Cancel method.
    /// </summary>
    /// <param name="action">Method the runs in background.</param>
    /// <returns>The Task the represents the execution of the action.</returns>
    public Task Execute(Func<CancellationToken, Task> action)
    {
        // The action runs on the calling thread until its first await.
        return action(token);
    }

    /// <summary>
    /// Cancels the background action if one is running.
    /// </summary>
    public void Cancel()
    {
        // Actions already running keep the cancelled token; the fresh source gives later Execute
        // calls an uncancelled one.
        cts.Cancel();
        cts.Dispose();
        CreateSourceAndToken();
    }

    private void CreateSourceAndToken()
    {
        cts = new CancellationTokenSource();
        token = cts.Token;
    }
}
