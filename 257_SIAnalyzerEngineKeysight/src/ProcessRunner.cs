/*
 * Runs an executable with arguments, writes its standard output and standard error into one log
 * file, and records its exit code. RunProcess registers a cancellation callback that kills the
 * process. It starts the process through RunProcessAsync, whose task completes from the Exited
 * event, and awaits that task together with both stream copies.
 */
using System.Diagnostics;

namespace SIAnalyzer.Engine.Keysight;

internal class ProcessRunner
{
    private readonly string exePath;
    private readonly string args;
    private readonly string logPath;
    private readonly CancellationToken cancellationToken;

    /// <summary>
    /// Stays -1 until the Exited event fires, so a run that never reaches exit does not read as
    /// success (0).
    /// </summary>
    public int ProcessExitCode { get; set; } = -1;

    public ProcessRunner(string exePath, string args, string logPath, CancellationToken cancellationToken)
    {            
        this.exePath = exePath;
        this.args = args;
        this.logPath = logPath;
        this.cancellationToken = cancellationToken;
    }

    public async Task RunProcess()
    {
        using var process = new Process();
        // Throws before the log file is created or the process is started.
        cancellationToken.ThrowIfCancellationRequested();

        using (RegisterCloseProcessOnCancel(cancellationToken, process))
        {
            // FileMode.Create truncates any existing log, so the log holds only this run's output.
            using var logFileStream = new FileStream(logPath, FileMode.Create);
                
            // Unquoted: the runtime quotes a file name with spaces itself on Windows, and Mono looks a
            // quoted name up with its quotes.
            process.StartInfo.FileName = exePath;
            process.StartInfo.Arguments = args;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            // Without this, Exited never fires and the task from RunProcessAsync never completes.
            process.EnableRaisingEvents = true;

            var processExited = RunProcessAsync(process);
            // These streams exist only after Start. Draining both keeps the child from blocking on
            // a full output pipe.
            var copyStdOut = process.StandardOutput.BaseStream.CopyToAsync(logFileStream);
            var copyStdErr = process.StandardError.BaseStream.CopyToAsync(logFileStream);

            await Task.WhenAll(processExited, copyStdOut, copyStdErr);
        }
    }

    private static CancellationTokenRegistration RegisterCloseProcessOnCancel(CancellationToken cancellationToken, Process process)
    {
        return cancellationToken.Register(() =>
        {
            try
            {
                // The process may exit between the check and the Kill call. In that case, or if it
                // was never started, the InvalidOperationException is ignored.
                if (!process.HasExited)
                    process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        });
    }

    private Task RunProcessAsync(Process process)
    {
        var tcs = new TaskCompletionSource<int>();

        // The handler is attached before Start, so a process that exits immediately is still seen.
        process.Exited += (sender, _) =>
        {
            // The exit code is read here; the process object is disposed by RunProcess once the
            // output copies have finished.
            var exitCode = process.ExitCode;
            ProcessExitCode = exitCode;
            tcs.SetResult(exitCode);
        };

        process.Start();
        return tcs.Task;
    }
}
