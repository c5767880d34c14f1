/*
 * Runs one synchronization from a configuration file whose path is the only command-line argument.
 * It sets up console and file logging, then runs the work on a background task while the main
 * thread polls, so that Ctrl+C can ask for a graceful stop instead of killing the process. The
 * static stop flag is set by the cancel handler and read by the executor's Progress handler, which
 * then sets Cancel. Failures go to the Windows Application event log, with links to the config and
 * log files, and are rethrown. A fresh temporary folder is created for each run and deleted
 * afterwards.
 */
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Execution;
using ComponentSync.Core.Resources;
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ComponentSync.Core;
using System.Net;

namespace ComponentSync.Executor
{
    public class Program
    {
        /// <summary>
        /// The Ctrl+C handler on the main thread sets this, and the Progress handler on the worker
        /// task reads it; nothing resets it.
        /// </summary>
        private static bool isStopping = false;
        private static Logger log = LogManager.GetLogger("Executor.Program");

        public static void Main(string[] args)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Argument errors throw before logging is configured, so they never reach the log
            // file.
            if (args.Length != 1)
            {
                throw new SynchronizationException("Incorrect number of arguments");
            }

            var configFilePath = args[0];

            if (string.IsNullOrWhiteSpace(configFilePath))
            {
                Console.WriteLine("Please provide file name as argument");
                throw new SynchronizationException("Config file is not provided.");
            }

            // Must run before any logging so that messages land in the file named after the config
            // file.
            SetupNLogConfiguration(configFilePath, out var logFilePath);

            try
            {
                // The work runs on a pool task so that the main thread stays free to poll and to
                // receive the cancel event.
                var task = System.Threading.Tasks.Task.Run(() => ExecuteSynchronization(configFilePath, logFilePath));

                Console.CancelKeyPress += (_, eventArgs) =>
                {
                    // Set cancel to true to prevent termination of the process with hard exit
                    eventArgs.Cancel = true;
                    // The executor only sees this at its next Progress event, so stopping waits
                    // for that checkpoint.
                    isStopping = true;
                    Console.WriteLine("Stopping synchronization...");
                };

                // Using task.Wait(); would exit from runtime immediately after OnCancel, without giving a chance to handle synchronization in progress
                while(!task.IsCompleted)
                {
                    Thread.Sleep(500);
                }
                // GetResult rethrows the task's original exception rather than wrapping it in an
                // AggregateException.
                task.GetAwaiter().GetResult(); // To have exception thrown; we can't use task.Wait(); because of isStopping explanation above
            }
            finally
            {
                // Flushes and closes logging even when the synchronization threw.
                LogManager.Shutdown();
            }
        }

        /// <summary>
        /// Loads the configuration, runs the executor in a private temporary folder, and maps
        /// exceptions to event log entries; a stop requested by the user ends quietly.
        /// </summary>
        private static void ExecuteSynchronization(string configFilePath, string logFilePath)
        {
            log.Info($"Reading configuration file '{configFilePath}'");

            SynchronizationConfiguration configuration;

            try
            {
                configuration = SynchronizationConfiguration.LoadFromFile(configFilePath);
            }
            catch (Exception ex)
            {
                var errorMessage = $"Error opening configuration file '{configFilePath}'";
                log.Fatal(errorMessage);
                log.Fatal(ex);
                // Load failures happen outside the later try block, so they get no event log
                // entry.
                throw new SynchronizationException(
                    errorMessage,
                    innerException: ex);
            }

            var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            log.Debug($"Creating temporary folder: '{tempDir}'");
            Directory.CreateDirectory(tempDir);

            try
            {
                var executor = SynchronizationExecutorFactory.CreateExecutor(configuration, tempDir);

                executor.Progress += (object sender, SynchronizationProgressEventArgs args)
                    =>
                {
                    if (isStopping)
                    {
                        // Setting Cancel on the event args is how the executor is asked to stop.
                        args.Cancel = true;
                    }
                };

                executor.Execute();
            }
            catch (SynchronizationException ex)
            {
                // The message of a SynchronizationException is written unchanged; throw; keeps the
                // original stack.
                WriteErrorInEventLog(
                    ex.Message,
                    configFilePath,
                    logFilePath
                );
                throw;
            }
            catch(SynchronizationStoppedByUserException)
            {
                // A user stop writes no event log entry, and Main then returns normally.
                return;
            }
            catch (Exception ex)
            {
                WriteErrorInEventLog(
                    string.Format(LocalizedStrings.Synchronization_Error_UnexpectedError, ex.Message),
                    configFilePath,
                    logFilePath
                );
                log.Fatal("Unexpected exception during synchronization.");
                log.Fatal(ex);
                throw;
            }
            finally
            {
                try
                {
                    log.Debug($"Deleting temporary folder: '{tempDir}'");
                    // A failed delete only logs a warning, so it cannot mask the exception that is
                    // already propagating.
                    Directory.Delete(tempDir, recursive: true);
                }
                catch (Exception ex)
                {
                    log.Warn("Cannot delete temporary folder.");
                    log.Warn(ex);
                }
            }
        }

        /// <summary>
        /// Writes an Error entry with event ID 1000; any failure here is logged and swallowed.
        /// </summary>
        private static void WriteErrorInEventLog(
            string errorMessage,
            string configFilePath,
            string logFilePath
        ) {
            try
            {
                using (var eventLog = new EventLog("Application"))
                {
                    var configFileUri = new Uri(configFilePath).AbsoluteUri;
                    var logFileUri = new Uri(logFilePath).AbsoluteUri;
                    eventLog.Source = "Melnotro ComponentSync";
                    eventLog.WriteEntry($"{errorMessage}\nConfigurationFile: {configFileUri}\nLogs: {logFileUri}", EventLogEntryType.Error, 1000);
                }
            }
            catch (Exception ex)
            {
                log.Error($"Error occured while writting entry in Windows Application log:\n{ex}");
            }
        }

        private static void SetupNLogConfiguration(string configFilePath, out string logFilePath)
        {
            var configFileName = Path.GetFileNameWithoutExtension(configFilePath);
            // The log file name is derived from the config name without its extension, for example
            // "nightly" from nightly.json.
            logFilePath = Utility.GenerateExecutionLogFilePath(configFileName);

            var config = new LoggingConfiguration();

            var consoleTarget = new ColoredConsoleTarget
            {
                Name = "console"
            };

            var fileTarget = new FileTarget
            {
                Name = "file",
                FileName = logFilePath,
                AutoFlush = true,
                CreateDirs = true,
            };

            config.AddTarget(fileTarget.Name, fileTarget);
            // The console shows Debug and above, while the file also gets Trace.
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, consoleTarget));
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Trace, fileTarget));

            LogManager.Configuration = config;
            // Needed so that the static logger, created before this configuration, picks up the
            // new targets.
            LogManager.ReconfigExistingLoggers();
        }
    }
}
