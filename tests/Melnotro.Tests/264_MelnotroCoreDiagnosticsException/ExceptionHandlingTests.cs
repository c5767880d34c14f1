/*
 * Tests the exception handling services: ExceptionHandlingService.PerformBootstrap, the
 * standard-error logger, and the AppDomain unhandled-exception handler. RecordingLogger is both
 * logger and factory and returns itself, so every logged message lands in one list that the
 * assertions compare. QuietRethrowFilter neither logs nor suppresses an
 * OperationCanceledException, which makes it propagate. The AppDomain test depends on
 * GlobalLoggingState, which is process-wide, so the test clears it again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Core.Diagnostics.ExceptionHandling.Infrastructure;
using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering;
using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Handling;
using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging;
using Xunit;

namespace Melnotro.Tests.Diagnostics
{
    public class ExceptionHandlingTests
    {
        private sealed class RecordingLogger : IExceptionLogger, IExceptionLoggerFactory
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Only the message text is kept and the exception is dropped, so the assertions
            /// compare the fixed message strings alone.
            /// </summary>
            public void LogException(string message, Exception exception) => Messages.Add(message);
            public IExceptionLogger CreateLogger() => this;
        }

        private sealed class QuietRethrowFilter : IExceptionFilter
        {
            public bool IsLoggable(Exception exception) => !(exception is OperationCanceledException);
            /// <summary>
            /// Returning false means "do not suppress", so a cancellation is rethrown. The default
            /// filter returns null, which leaves the choice undecided.
            /// </summary>
            public bool? IsSuppressible(Exception exception) => !(exception is OperationCanceledException);
        }

        [Fact]
        public void BootstrapRunsTheActionAndReportsSuccess()
        {
            var ran = false;
            var service = new ExceptionHandlingService(new RecordingLogger(), new NullExceptionFilter());

            // PerformBootstrap returns true when the action completes without throwing.
            Assert.True(service.PerformBootstrap(() => ran = true));
            Assert.True(ran);
        }

        [Fact]
        public void BootstrapFailureIsLoggedAndSuppressedUnlessTheFilterSaysOtherwise()
        {
            var logger = new RecordingLogger();

            // The default filter logs and leaves suppression undecided, which suppresses.
            Assert.False(new ExceptionHandlingService(logger, new NullExceptionFilter()).PerformBootstrap(() => throw new IOException()));
            // The logged message is fixed and does not include the exception's own text.
            Assert.Equal(new[] { "Unhandled exception in the application bootstrap." }, logger.Messages);

            // A filter may rethrow without logging.
            var service = new ExceptionHandlingService(logger, new QuietRethrowFilter());
            // The filter declines both logging and suppression, so the cancellation leaves
            // PerformBootstrap.
            Assert.Throws<OperationCanceledException>(() => service.PerformBootstrap(() => throw new OperationCanceledException()));
            // Still only the first message, which shows the rethrown exception was not logged.
            Assert.Single(logger.Messages);
        }

        [Fact]
        public void StdErrLoggerWritesMessageAndExceptionToStandardError()
        {
            // Standard error is swapped for a StringWriter and restored in finally, so output from
            // other code after this test is not captured and the real stream comes back even if
            // logging throws.
            var saved = Console.Error;
            var error = new StringWriter();
            Console.SetError(error);
            try
            {
                StdErrExceptionLoggerFactory.Instance.CreateLogger().LogException("while loading", new InvalidDataException("bad header"));
            }
            finally
            {
                Console.SetError(saved);
            }

            // The message is prefixed with "Exception caught: ", and the exception's type name and
            // message are written as well.
            Assert.Contains("Exception caught: while loading", error.ToString());
            Assert.Contains("InvalidDataException: bad header", error.ToString());
        }

        // Uses the process-wide GlobalLoggingState, which is put back empty at the end.
        [Fact]
        public void AppDomainHandlerLogsThroughTheGlobalFactoriesAndHonoursTheFilter()
        {
            var logger = new RecordingLogger();
            try
            {
                // Without a logger factory the handler cannot log and says so.
                Assert.Throws<InvalidOperationException>(() => AppDomainDiagnosticsService.ExceptionErrorHandler(null, new UnhandledExceptionEventArgs(new Exception("x"), false)));

                // The cast selects the logger-factory overload of Set, which also has a
                // filter-factory overload; the null resets at the end need the same casts.
                GlobalLoggingState.Set((IExceptionLoggerFactory)logger);
                // A terminating event adds "(terminal error)" to the message, followed by the
                // exception's message "disk gone".
                AppDomainDiagnosticsService.ExceptionErrorHandler(null, new UnhandledExceptionEventArgs(new Exception("disk gone"), true));
                // When the event's object is not an Exception, the handler still logs, with
                // nothing after the prefix.
                AppDomainDiagnosticsService.ExceptionErrorHandler(null, new UnhandledExceptionEventArgs("not an exception", false));

                // The logger factory stays set. This filter makes the handler skip the
                // cancellation, so the next call adds no message.
                GlobalLoggingState.Set(GenericExceptionFilterFactory<QuietRethrowFilter>.Instance);
                AppDomainDiagnosticsService.ExceptionErrorHandler(null, new UnhandledExceptionEventArgs(new OperationCanceledException(), false));

                // Exactly two messages: the terminal one and the one for the non-exception object.
                Assert.Equal(new[] { "Unhandled exception caught (terminal error): disk gone", "Unhandled exception caught: " }, logger.Messages);
            }
            finally
            {
                // Both factories go back to null, the state in which the handler throws
                // InvalidOperationException as at the start of this test.
                GlobalLoggingState.Set((IExceptionLoggerFactory)null);
                GlobalLoggingState.Set((IExceptionFilterFactory)null);
            }
        }
    }
}
