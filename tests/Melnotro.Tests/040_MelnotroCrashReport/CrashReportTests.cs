/*
 * Drives ReportBuilder's tagged exception Source text and CrashReporter's error classification
 * with exceptions that were really thrown. Caught gives each test a thrown exception with a real
 * stack, and the NoInlining helpers keep their own frames so their names show up in the call
 * stack. In the prepared-callstack tests each inner exception's Source is prepared before it is
 * wrapped, so preparing the outer one reads sections that already exist. CrashReporter's private
 * GetErrorDetails is reached by reflection, inside an AppDomain of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Melnotro.CrashReport;
using Xunit;

namespace Melnotro.Tests.CrashReport
{
    /// <summary>
    /// On Windows the first-chance handler writes ReportBuilder's tagged sections into each thrown
    /// exception's Source and the host later reads them back; these tests drive that managed side.
    /// The host exports (DxpExe) and the first-chance event itself are not there under Mono.
    /// </summary>
    public class CrashReportTests
    {
        /// <summary>
        /// Because the type is nested and private, only its short type name can match a network
        /// type; the network case in CheckErrorDetails relies on that.
        /// </summary>
        private sealed class CommunicationException : Exception
        {
            public CommunicationException(string message, Exception inner) : base(message, inner) { }
        }

        /// <summary>
        /// With NoInlining the method stays a separate stack frame, so ".ThrowInner" appears in the
        /// recorded call stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowInner() => throw new InvalidDataException("inner");

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowWrapped()
        {
            try
            {
                ThrowInner();
            }
            catch (Exception e)
            {
                // Wrapping gives an outer exception whose stack differs from its InnerException's,
                // which the frame-order test needs.
                throw new InvalidOperationException("outer", e);
            }
        }

        /// <summary>
        /// Returns the exception that action throws; if nothing is thrown it throws instead, so a
        /// silent pass fails the test and does not return null.
        /// </summary>
        private static Exception Caught(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                return e;
            }
            throw new InvalidOperationException("nothing thrown");
        }

        [Fact]
        public void ThrownExceptionSourceRecordsModuleAndManagedCallStack()
        {
            var e = Caught(ThrowInner);

            // The stack trace is captured with skipFrames 0 and file info. The result is expected
            // to start with the ExceptionModule tag for the test assembly and to end with the
            // closing CallStack tag.
            var source = ReportBuilder.GetExtendedExceptionSource(e, new StackTrace(0, true));

            Assert.StartsWith("<ExceptionModule>Melnotro.Tests.dll</ExceptionModule>", source);
            // The managed thread id is written in uppercase hex after a '$'; for example, id 26
            // gives "thread $1A:".
            Assert.Contains($"<CallStack>thread ${System.Threading.Thread.CurrentThread.ManagedThreadId:X}:", source);
            Assert.Contains(typeof(CrashReportTests).FullName + ".ThrowInner", source);
            Assert.EndsWith("</CallStack>", source);
        }

        [Fact]
        public void CallStackListsInnermostFramesFirstAndNamesTheInnermostModule()
        {
            var wrapped = Caught(ThrowWrapped);
            // int.Parse("x") throws a FormatException inside the framework, and ThrowFrom wraps
            // it, so the innermost throwing method belongs to mscorlib.
            var fromFramework = Caught(() => ThrowFrom(() => int.Parse("x")));

            // With a null stack trace the exception's own traces are used. The rows are split on
            // '\n', and the innermost ".ThrowInner" row must come before the last ".ThrowWrapped"
            // row.
            var rows = ReportBuilder.GetExtendedExceptionSource(wrapped, null).Split('\n');
            var inner = Array.FindIndex(rows, r => r.Contains(".ThrowInner"));
            var outer = Array.FindLastIndex(rows, r => r.Contains(".ThrowWrapped"));
            Assert.True(inner >= 0 && inner < outer, string.Join("\n", rows));
            // Every row is an 8-digit hex offset, then the columns.
            Assert.All(rows.Skip(2).Take(rows.Length - 2), r => Assert.Matches("^[0-9A-F]{8} ", r));

            // The module is the one whose method threw the innermost exception.
            Assert.StartsWith("<ExceptionModule>mscorlib.dll</ExceptionModule>",
                ReportBuilder.GetExtendedExceptionSource(fromFramework, null));
        }

        /// <summary>
        /// Wraps whatever action throws in an exception thrown from this assembly, so the outer and
        /// innermost exceptions come from different modules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowFrom(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("wrapped", e);
            }
        }

        [Fact]
        public void PreparedSourceKeepsStackAndDataAndShiftsInnerSectionsUp()
        {
            var deepest = new Exception("deepest");
            // Each Source is prepared before its exception is wrapped, as the first-chance handler
            // would do at each throw.
            deepest.Source = ReportBuilder.GetPreparedCallstackExceptionSource(deepest, "DEEP");
            var inner = new Exception("inner", deepest);
            // The CR LF in the value is expected to come out as the literal text \r\n, which keeps
            // the InnerExceptionData0 section on one line.
            inner.Data["line"] = "a\r\nb";
            inner.Source = ReportBuilder.GetPreparedCallstackExceptionSource(inner, "INNER");
            var outer = new Exception("outer", inner);

            // The outer exception has no Data of its own, so it gets no ExceptionData section.
            // INNER becomes inner section 0, and DEEP, which was section 0 inside inner's Source,
            // shifts to section 1.
            var source = ReportBuilder.GetPreparedCallstackExceptionSource(outer, "OUTER");

            Assert.Contains("<PreparedCallstack>OUTER</PreparedCallstack>", source);
            Assert.DoesNotContain("<ExceptionData>", source);
            Assert.Contains("<PreparedInnerCallstack0>INNER</PreparedInnerCallstack0>", source);
            Assert.Contains(@"<InnerExceptionData0>line=a\r\nb</InnerExceptionData0>", source);
            Assert.Contains("<PreparedInnerCallstack1>DEEP</PreparedInnerCallstack1>", source);

            // A later throw sees the stack as prepared; an empty prepared section counts as none.
            outer.Source = source;
            Assert.True(ReportBuilder.HasPreparedStack(outer));
            // Preparing again with an empty stack replaces the section, and HasPreparedStack then
            // reports no prepared stack.
            outer.Source = ReportBuilder.GetPreparedCallstackExceptionSource(outer, "");
            Assert.False(ReportBuilder.HasPreparedStack(outer));
        }

        [Fact]
        public void UpdateExceptionDataAddsReplacesAndRemovesTheDataSection()
        {
            var e = new Exception("e");
            e.Source = ReportBuilder.GetPreparedCallstackExceptionSource(e, "STACK");

            e.Data["id"] = 1;
            // The first update appends the data section at the very end of Source.
            ReportBuilder.UpdateExceptionData(e);
            Assert.EndsWith("<ExceptionData>id=1</ExceptionData>", e.Source);

            e.Data["id"] = 2;
            // A second update replaces the section in place, so the old "id=1" is gone and there
            // is still only one section.
            ReportBuilder.UpdateExceptionData(e);
            Assert.Contains("<ExceptionData>id=2</ExceptionData>", e.Source);
            Assert.DoesNotContain("id=1", e.Source);

            e.Data.Clear();
            // Clearing Data removes the section entirely, while the prepared call stack stays in
            // Source.
            ReportBuilder.UpdateExceptionData(e);
            Assert.DoesNotContain("<ExceptionData>", e.Source);
            Assert.Contains("<PreparedCallstack>STACK</PreparedCallstack>", e.Source);
        }

        [Fact]
        public void A_data_entry_without_a_value_is_written_with_an_empty_value()
        {
            var e = new Exception("e");
            e.Source = ReportBuilder.GetPreparedCallstackExceptionSource(e, "STACK");

            e.Data["id"] = null;
            // A null value is written as the name followed by an empty value after '='.
            ReportBuilder.UpdateExceptionData(e);

            Assert.EndsWith("<ExceptionData>id=</ExceptionData>", e.Source);
        }

        // CrashReporter's static constructor hooks process-wide exception handlers, so it is
        // loaded only in an AppDomain of its own, unloaded afterwards.
        [Fact]
        public void ErrorDetailsTellSoftErrorsFromHardOnes()
        {
            // The new domain reuses the current setup information, so the test assembly and its
            // dependencies resolve there.
            var domain = AppDomain.CreateDomain("crashreport", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs CheckErrorDetails inside the other domain; it is a static
                // method, so no instance has to cross the domain boundary.
                domain.DoCallBack(CheckErrorDetails);
            }
            finally
            {
                // The domain is unloaded in finally even when an assertion fails, so the handlers
                // hooked by CrashReporter do not outlive the test.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Calls GetErrorDetails through reflection for three chains. In the hard case the CR and
        /// LF of "top\r\nline" each become a space, giving "top  line", and the inner exception
        /// follows after " ---&gt; ".
        /// </summary>
        private static void CheckErrorDetails()
        {
            var getErrorDetails = typeof(CrashReporter).GetMethod("GetErrorDetails", BindingFlags.NonPublic | BindingFlags.Static);
            (string Message, bool IsSoft) Details(Exception e)
            {
                // Invoke writes the method's out parameters back into the args array: slot 1
                // receives the message and slot 2 the soft flag.
                var args = new object[] { e, null, null };
                getErrorDetails.Invoke(null, args);
                return ((string)args[1], (bool)args[2]);
            }

            // A request-details key, in any case, makes a soft error listing Data, values cut to 50.
            var request = new Exception("request failed");
            // The value is 60 characters long, so the cut to 50 shows in the message.
            request.Data["requestdetails.clienttype"] = new string('x', 60);
            var (message, soft) = Details(request);
            Assert.True(soft);
            Assert.StartsWith("request failed", message);
            // Each Data entry in the message ends with Environment.NewLine.
            Assert.Contains("requestdetails.clienttype=" + new string('x', 50) + Environment.NewLine, message);

            // A network type anywhere in the chain, matched by short name, gives the innermost message.
            var network = new Exception("top", new CommunicationException("link down", new Exception("timed out")));
            // The chain is "top", then a CommunicationException, then "timed out", so the message
            // comes from the innermost exception and the error is soft.
            Assert.Equal(("timed out", true), Details(network));

            // Anything else is hard: the whole chain on one line.
            Assert.Equal(("top  line ---> System.IO.IOException: disk", false), Details(new Exception("top\r\nline", new IOException("disk"))));
        }
    }
}
