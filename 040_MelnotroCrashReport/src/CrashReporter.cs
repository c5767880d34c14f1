/*
 * Installs process-wide crash handlers and passes unhandled exceptions to the DxpExe client calls.
 * The static constructor runs once, when the type is first used, and subscribes to first-chance,
 * AppDomain-unhandled and WinForms thread exceptions. The instance constructor adds the WPF
 * dispatcher handler once an Application exists. At throw time, the first-chance handler writes
 * ReportBuilder sections into each exception's Source, so the stack can be read back later. Every
 * unhandled path ends in SendReport, which sorts the error into soft or hard, builds report text
 * only for hard errors, and calls DxpExe on the WPF dispatcher thread when there is one.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Melnotro.CrashReport.Imports;

namespace Melnotro.CrashReport
{
    public class CrashReporter : ICrashReporter
    {
        /// <summary>
        /// Local time at which the static constructor ran, which is when this type was first used.
        /// </summary>
        public static DateTime StartedAt { get; private set; }

        /// <summary>
        /// Set once the dispatcher handler is attached, so creating more instances does not
        /// subscribe it again.
        /// </summary>
        private static bool dispatcherUnhandledExceptionInitialized;
        /// <summary>
        /// Exception.Data keys, compared case-insensitively. If any of them is present,
        /// GetErrorDetails treats the error as soft.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> SoftErrorDataKeys = new(StringComparer.OrdinalIgnoreCase)
        {
            "RequestDetails.ClientType"
        };
        /// <summary>
        /// Short type names, not full names, checked against every exception in the inner chain. A
        /// match makes the error soft.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> SoftErrorTypeNames = new(StringComparer.OrdinalIgnoreCase)
        {
            "SocketException",
            "CommunicationException",
            "SecurityNegotiationException"
        };

        /// <summary>
        /// Per-thread reentrancy guard. An exception thrown while the first-chance handler runs
        /// raises FirstChanceException again on the same thread, and this flag makes that nested
        /// call return at once.
        /// </summary>
        [ThreadStatic]
        private static bool processingException;

        static CrashReporter()
        {
            StartedAt = DateTime.Now;
            AppDomain.CurrentDomain.FirstChanceException += ProcessFirstChanceException;
            AppDomain.CurrentDomain.UnhandledException += ProcessUnhandledException;
            System.Windows.Forms.Application.ThreadException += ProcessThreadException;
        }

        public CrashReporter()
        {
            // With no WPF Application yet, nothing is attached and the flag stays false, so a
            // later instance can try again.
            if (!dispatcherUnhandledExceptionInitialized &&
                System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.DispatcherUnhandledException += ProcessDispatcherUnhandledException;
                dispatcherUnhandledExceptionInitialized = true;
            }
        }

        /// <summary>
        /// Picks one of three outcomes. A matching Data key gives the message plus a Details list
        /// of every Data entry. Failing that, a soft type name anywhere in the chain gives the
        /// innermost message. Otherwise the result is the whole chain's message, with isSoftError
        /// false.
        /// </summary>
        private static void GetErrorDetails(Exception e, out string errorMessage, out bool isSoftError)
        {
            // Compared with true because the null-conditional chain yields null when Data or Keys
            // is null, and that counts as no match.
            if (e.Data?.Keys?.OfType<string>()?.Any(k => SoftErrorDataKeys.Contains(k)) == true)
            {
                var messageBuilder = new StringBuilder(e.Message);
                messageBuilder.AppendLine("\n\nDetails:");
                foreach (var key in e.Data.Keys)
                {
                    var value = e.Data[key]?.ToString();
                    // Values are cut to 50 characters, so a 120-character value shows only its
                    // first 50.
                    if (value?.Length > 50)
                    {
                        value = value[..50];
                    }
                    messageBuilder.AppendLine($"{key}={value}");
                }
                errorMessage = messageBuilder.ToString();
                isSoftError = true;
            }
            else
            {
                var exceptionsSequence = e.GetExceptionSequence().ToList();
                if (exceptionsSequence.Any(exception => SoftErrorTypeNames
                        .Contains(exception.GetType().Name)))
                {
                    // The sequence runs from outer to inner, so Last is the innermost exception.
                    errorMessage = exceptionsSequence.Last().Message;
                    isSoftError = true;
                }
                else
                {
                    errorMessage = ReportHelper.GetExceptionMessage(e);
                    isSoftError = false;
                }
            }
        }

        public static void SendReport(Exception e)
        {
            // Runs the action synchronously on the WPF dispatcher thread. It runs directly instead
            // when there is no Application or the caller is already on that thread.
            void Run(Action action)
            {
                var dispatcher = System.Windows.Application.Current?.Dispatcher;
                if (dispatcher == null || dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    action();
                }
                else
                {
                    dispatcher.Invoke(action);
                }
            }

            // ProcessUnhandledException passes null when the thrown object is not an Exception.
            if (e == null)
            {
                return;
            }

            // Any failure while reporting is swallowed, so crash handling itself never throws.
            try
            {
                string errorMessage;
                bool isSoftError;
                GetErrorDetails(e, out errorMessage, out isSoftError);

                // Report text is built and sent only for hard errors, and only while
                // ClientApiIsErrorInfoSet returns false.
                if (!isSoftError && !DxpExe.ClientApiIsErrorInfoSet())
                {
                    var reportText = ReportBuilder.GetReportText(e);
                    Run(() => DxpExe.ClientApiSetErrorInfo(errorMessage, reportText, IntPtr.Zero));
                }

                // Called for every non-null exception, soft or hard.
                Run(() => DxpExe.ClientApiHandleException(errorMessage));
                return;
            }
            catch
            {
            }
        }

        public void SetMainThreadId(int threadId)
        {
            ReportBuilder.SetMainThreadId(threadId);
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ExceptionPointers
        {
            public nint ExceptionRecord;
            public nint ContextRecord;
        }

        /// <summary>
        /// Runs for every thrown exception, including ones later caught. When the advanced
        /// callstack is available, there are two paths. If Source already holds a prepared
        /// callstack, only its ExceptionData section is refreshed. Otherwise DxpExe is asked to
        /// prepare a callstack from the current exception pointers, and the result is stored in
        /// Source. In every other case, failures included, a managed stack trace is stored instead.
        /// </summary>
        private static void ProcessFirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            if (processingException)
            {
                return;
            }

            processingException = true;
            // Starts true, so the managed-trace fallback runs unless an advanced branch succeeds.
            var requiredUpdateExceptionSourceByTrace = true;
            try
            {
                if (IsAdvancedCallstackAvailable())
                {
                    var crashEx = e.Exception;
                    if (ReportBuilder.HasPreparedStack(crashEx))
                    {
                        ReportBuilder.UpdateExceptionData(crashEx);
                        requiredUpdateExceptionSourceByTrace = false;
                    }
                    else
                    {
                        // A zero pointer skips the native preparation and leaves the fallback
                        // enabled.
                        var pointers = Marshal.GetExceptionPointers();
                        if (pointers != IntPtr.Zero &&
                            DxpExe.ClientApiPrepareExceptionCallstack(pointers, out var preparedCallstack))
                        {
                            crashEx.Source = ReportBuilder.GetPreparedCallstackExceptionSource(crashEx, preparedCallstack);
                            requiredUpdateExceptionSourceByTrace = false;
                        }
                    }
                }
            }
            catch
            {
                requiredUpdateExceptionSourceByTrace = true;
            }

            try
            {
                if (requiredUpdateExceptionSourceByTrace)
                {
                    var crashEx = e.Exception;
                    // Skips the two innermost frames so the trace starts above this handler. It
                    // also captures file and line information.
                    var trace = new StackTrace(2, true);
                    // Replaces whatever Source the exception held before.
                    crashEx.Source = ReportBuilder.GetExtendedExceptionSource(crashEx, trace);
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared in finally, so a failure cannot leave the guard set and silence this
                // handler on the thread.
                processingException = false;
            }
        }

        private static bool IsAdvancedCallstackAvailable()
        {
            return DxpExe.ClientApiIsAdvancedCallstackAvailable();
        }

        private static void ProcessThreadException(object sender, ThreadExceptionEventArgs e)
        {
            SendReport(e.Exception);
        }

        private static void ProcessUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            SendReport(e.ExceptionObject as Exception);
        }

        private static void ProcessDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            SendReport(e.Exception);
            // Marking the exception handled stops the WPF dispatcher from treating it as
            // unhandled, so the application keeps running after the report.
            e.Handled = true;
        }

        [Conditional("DEBUG")]
        private static void WriteDebugMessage(string message)
        {
        }
    }
}
