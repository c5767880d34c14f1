/*
 * Produces the plain-text error report for an exception. GetReportText writes a header of product,
 * machine, process and exception details, then a blank line, then a column-aligned call stack.
 * GetExtendedExceptionSource writes only the innermost exception's module name and the call stack,
 * each wrapped in its begin and end markers. Both outputs get their frames from
 * ReportCallStackBuilder, so the stack layout is the same in each. The report id is created while
 * the header is written and goes back to the caller through the out parameter.
 */
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class ReportBuilder
    {
        /// <summary>
        /// Public placeholder text written into the full-name and email header lines in place of
        /// real user data.
        /// </summary>
        public const string UserEmailPlaceHolder = "<your email if provided>";
        public const string UserFullNamePlaceHolder = "<your full name if provided>";
        /// <summary>
        /// Marker pairs that delimit the module name and the call stack in
        /// GetExtendedExceptionSource output.
        /// </summary>
        private const string SectionExceptionModuleBegin = "<ExceptionModule>";
        private const string SectionExceptionModuleEnd = "</ExceptionModule>";
        private const string SectionCallStackBegin = "<CallStack>";
        private const string SectionCallStackEnd = "</CallStack>";

        public static string GetReportText(System.Exception e, IAnalyticsService analyticsService, out string reportId)
        {
            var builder = new StringBuilder();
            // The header has to be written first because it assigns reportId. No extra trace is
            // passed, so the call stack comes from the exception alone.
            AddHeader(builder, e, analyticsService, out reportId);
            builder.AppendLine();
            AddCallStack(builder, e, null);
            return builder.ToString();
        }

        public static string GetExtendedExceptionSource(System.Exception e, StackTrace trace)
        {
            var builder = new StringBuilder();
            builder.Append(SectionExceptionModuleBegin);
            builder.Append(ReportHelper.GetBaseExceptionModuleName(e));
            builder.Append(SectionExceptionModuleEnd);
            builder.AppendLine();
            builder.Append(SectionCallStackBegin);
            // The stack text starts on a new line after the begin marker, because AddCallStack
            // begins with a line break. It has no trailing newline before the end marker. With no
            // frames the two markers end up adjacent.
            AddCallStack(builder, e, trace);
            builder.Append(SectionCallStackEnd);
            return builder.ToString();
        }

        private static void AddHeader(StringBuilder builder, System.Exception e, IAnalyticsService analyticsService, out string reportId)
        {
            // Each call makes a fresh GUID, so two reports for the same exception get different
            // ids.
            reportId = System.Guid.NewGuid().ToString();
            builder.AppendLine($"Version {analyticsService.ProductVersion}");
            builder.AppendLine($"product name      : CoDesigner {analyticsService.MCADType}");
            builder.AppendLine($"instance id       : {analyticsService.InstallationID}");
            // Labels such as cookie id, activation code, lease certificate and external module are
            // written with empty values but keep the fixed column layout.
            builder.AppendLine($"cookie id         :");
            builder.AppendLine($"report id         : {reportId}");
            builder.AppendLine($"user live id      : {analyticsService.UserId}");
            builder.AppendLine($"user full name    : {UserFullNamePlaceHolder}");
            builder.AppendLine($"user email        : {UserEmailPlaceHolder}");
            builder.AppendLine($"activation code   :");
            builder.AppendLine($"lease certificate :");
            builder.AppendLine($"external module   :");
            builder.AppendLine($"date/time         : {ReportHelper.GetCurrentDateTime()}");
            builder.AppendLine($"computer name     : {System.Environment.MachineName}");
            builder.AppendLine($"user name         : {EnvironmentInfo.GetUser()}");
            builder.AppendLine($"operating system  : {EnvironmentInfo.GetOperationSystem()}");
            builder.AppendLine($"system language   : {CultureInfo.CurrentCulture.EnglishName}");
            builder.AppendLine($"system up time    : {EnvironmentInfo.GetSystemUptime()}");
            builder.AppendLine($"program up time   : {ProcessInfo.GetUptime()}");
            builder.AppendLine($"processors        : {EnvironmentInfo.GetProcessor()}");
            builder.AppendLine($"physical memory   : {EnvironmentInfo.GetPhysicalMemory()}");
            builder.AppendLine($"free disk space   : {EnvironmentInfo.GetDiskSpace()}");
            builder.AppendLine($"display mode      : {EnvironmentInfo.GetDisplay()}");
            builder.AppendLine($"process id        : {ProcessInfo.GetId()}");
            builder.AppendLine($"allocated memory  : {ProcessInfo.GetMemory()}");
            builder.AppendLine($"command line      : {System.Environment.CommandLine}");
            builder.AppendLine($"executable        : {System.AppDomain.CurrentDomain.FriendlyName}");
            builder.AppendLine($"current module    : {ReportHelper.GetBaseExceptionModuleName(e)}");
            builder.AppendLine($"exception class   : {e.GetType().FullName}");
            // GetExceptionMessage chains the messages of any inner exceptions onto this single
            // line.
            builder.AppendLine($"exception message : {ReportHelper.GetExceptionMessage(e)}");
            // The remote session line is written only when detection succeeds; otherwise it is
            // left out entirely.
            if (RemoteSessionDetector.TryGetIsRemoteSession(out var isRemote))
            {
                builder.AppendLine($"remote session    : {(isRemote ? "1" : "0")}");
            }
        }

        private static void AddCallStack(StringBuilder builder, System.Exception e, StackTrace trace)
        {
            var items = ReportCallStackBuilder.Build(e, trace);
            // With no frames nothing is appended, not even the thread line.
            if (!items.Any())
            {
                return;
            }

            // Each column width is the longest value in that column, so every row pads to the same
            // width. For module names "a.dll" and "core.dll" the width is 8, and "a.dll" gets
            // three trailing spaces.
            var moduleNameWidth = items.Select(i => i.ModuleName.Length).Max();
            var unitNameWidth = items.Select(i => i.UnitName.Length).Max();
            var lineNumberWidth = items.Select(i => i.LineNumber.ToString().Length).Max();
            builder.Append(System.Environment.NewLine);
            // The managed thread id is written in hexadecimal, so id 26 appears as 1A.
            builder.Append($"thread ${System.Threading.Thread.CurrentThread.ManagedThreadId:X}:");
            foreach (var item in items)
            {
                // The line break goes before each row rather than after it, which leaves no
                // trailing newline after the last frame.
                builder.AppendLine();
                // Each row holds the native offset as eight hex digits (26 becomes 0000001A), then
                // the padded module, unit and line-number columns. The method name comes last and
                // is unpadded, so it can run as long as needed.
                builder.Append(item.NativeOffset.ToString("X8"));
                builder.Append(" ");
                builder.Append(item.ModuleName.PadRight(moduleNameWidth));
                builder.Append(" ");
                builder.Append(item.UnitName.PadRight(unitNameWidth));
                builder.Append(" ");
                builder.Append(item.LineNumber.ToString().PadRight(lineNumberWidth));
                builder.Append(" ");
                builder.Append(item.MethodName);
            }
        }
    }
}
