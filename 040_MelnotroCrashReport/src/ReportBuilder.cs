/*
 * Builds crash report text and keeps tag-delimited sections inside Exception.Source. At throw
 * time, CrashReporter stores either GetExtendedExceptionSource output or
 * GetPreparedCallstackExceptionSource output. The first holds a module tag and a managed
 * CallStack. The second holds a module tag, a PreparedCallstack, optional ExceptionData, and
 * indexed inner sections copied from the inner exception's own Source. At report time,
 * GetReportText reads the PreparedCallstack back and has DxpExe process it. If that yields
 * nothing, it falls back to a report of managed frames. A section is found at the first occurrence
 * of its opening tag, up to the next closing tag after it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Melnotro.CrashReport.Imports;

namespace Melnotro.CrashReport
{
    internal static class ReportBuilder
    {
        private const string SectionExceptionModuleBegin = "<ExceptionModule>";
        private const string SectionExceptionModuleEnd = "</ExceptionModule>";
        private const string SectionCallStackBegin = "<CallStack>";
        private const string SectionCallStackEnd = "</CallStack>";
        private const string SectionPreparedCallstackBegin = "<PreparedCallstack>";
        private const string SectionPreparedCallstackEnd = "</PreparedCallstack>";
        private const string SectionExceptionDataBegin = "<ExceptionData>";
        private const string SectionExceptionDataEnd = "</ExceptionData>";

        /// <summary>
        /// Zero means no main thread has been recorded. While it is zero, AddHeader leaves out the
        /// main-thread line.
        /// </summary>
        private static int mainThreadId;

        /// <summary>
        /// Indexed tags: index 2 gives "&lt;PreparedInnerCallstack2&gt;".
        /// </summary>
        private static string SectionPreparedInnerCallstackBegin(int index) => $"<PreparedInnerCallstack{index}>";
        private static string SectionPreparedInnerCallstackEnd(int index) => $"</PreparedInnerCallstack{index}>";
        private static string SectionInnerExceptionDataBegin(int index) => $"<InnerExceptionData{index}>";
        private static string SectionInnerExceptionDataEnd(int index) => $"</InnerExceptionData{index}>";

        /// <summary>
        /// Only the first nonzero id is kept; later calls are ignored. Callers must pass the same
        /// kind of id as GetCurrentThreadId, since AddHeader compares against that.
        /// </summary>
        public static void SetMainThreadId(int threadId)
        {
            if (mainThreadId == 0)
            {
                mainThreadId = threadId;
            }
        }

        /// <summary>
        /// Uses the advanced report only when DxpExe reports it is available and it yields
        /// non-empty text. Exceptions, null and empty results all fall back to the managed-frame
        /// report.
        /// </summary>
        public static string GetReportText(Exception e)
        {
            try
            {
                if (DxpExe.ClientApiIsAdvancedCallstackAvailable())
                {
                    var result = GetReportTextAdvanced(e);
                    if (!string.IsNullOrEmpty(result))
                    {
                        return result;
                    }
                }
            }
            catch
            {
            }

            return GetReportTextOld(e);
        }

        /// <summary>
        /// AppDomain.GetCurrentThreadId returns the operating-system thread id, not the managed
        /// thread id that AddCallStack prints.
        /// </summary>
        private static int GetCurrentThreadId() => AppDomain.GetCurrentThreadId();

        /// <summary>
        /// Returns null when Source has no non-empty PreparedCallstack section, or when DxpExe
        /// cannot process it. Either way GetReportText falls back.
        /// </summary>
        private static string GetReportTextAdvanced(Exception e)
        {
            if (!ExtractPreparedStack(e, out string preparedStack))
            {
                return null;
            }

            if (!DxpExe.ClientApiProcessPreparedExceptionCallstack(preparedStack, out string exceptionCallstack))
            {
                return null;
            }

            StringBuilder builder = new StringBuilder();
            AddHeader(builder, e);
            builder.AppendLine();
            // Writes a literal "$" before the lowercase hex id, so thread 4660 appears as "thread
            // $1234:".
            builder.Append($"thread ${GetCurrentThreadId():x}:\r\n{exceptionCallstack}");
            return builder.ToString();
        }

        private static bool ExtractPreparedStack(Exception e, out string preparedStack)
        {
            bool result = GetPreparedStackBounds(e, out int beginIndex, out int endIndex);
            preparedStack = result ? e.Source.Substring(beginIndex, endIndex - beginIndex) : null;
            return result;
        }

        public static bool HasPreparedStack(Exception e)
        {
            return GetPreparedStackBounds(e, out _, out _);
        }

        /// <summary>
        /// Rebuilds the ExceptionData text from the current e.Data and brings Source in line with
        /// it. It is called when an already tagged exception is thrown again, so Data entries added
        /// since the section was written are picked up.
        /// </summary>
        public static void UpdateExceptionData(Exception e)
        {
            if (e is null)
            {
                return;
            }

            GetExceptionData(e, out var newExceptionData);
            ExtractExceptionData(e, out var oldExceptionData);
            // string.Equals accepts nulls. When both sides are null, nothing changes.
            if (!string.Equals(newExceptionData, oldExceptionData))
            {
                if (oldExceptionData == null)
                {
                    // With no section present yet, a new one is appended at the end of Source.
                    AddExceptionData(e, newExceptionData);
                }
                else if (newExceptionData == null)
                {
                    RemoveExceptionData(e);
                }
                else
                {
                    ReplaceExceptionData(e, newExceptionData);
                }
            }
        }

        private static bool GetPreparedStackBounds(Exception e, out int beginIndex, out int endIndex)
        {
            return GetSectionBounds(e, SectionPreparedCallstackBegin, SectionPreparedCallstackEnd, out beginIndex, out endIndex);
        }

        private static bool ExtractExceptionData(Exception e, out string exceptionData)
        {
            bool result = GetExceptionDataBounds(e, out int beginIndex, out int endIndex);
            exceptionData = result ? e.Source.Substring(beginIndex, endIndex - beginIndex) : null;
            return result;
        }

        private static void RemoveExceptionData(Exception e)
        {
            RemoveSection(e, SectionExceptionDataBegin, SectionExceptionDataEnd);
        }

        private static bool ReplaceExceptionData(Exception e, string exceptionData)
        {
            return ReplaceSectionValue(e, SectionExceptionDataBegin, SectionExceptionDataEnd, exceptionData);
        }

        private static bool GetExceptionDataBounds(Exception e, out int beginIndex, out int endIndex)
        {
            return GetSectionBounds(e, SectionExceptionDataBegin, SectionExceptionDataEnd, out beginIndex, out endIndex);
        }

        private static bool ExtractPreparedInnerStack(Exception e, int index, out string preparedStack)
        {
            bool result = GetPreparedInnerStackBounds(e, index, out int beginIndex, out int endIndex);
            preparedStack = result ? e.Source.Substring(beginIndex, endIndex - beginIndex) : null;
            return result;
        }

        private static bool GetPreparedInnerStackBounds(Exception e, int index, out int beginIndex, out int endIndex)
        {
            return GetSectionBounds(e,
                SectionPreparedInnerCallstackBegin(index), SectionPreparedInnerCallstackEnd(index),
                out beginIndex, out endIndex);
        }

        private static bool ExtractInnerExceptionData(Exception e, int index, out string exceptionData)
        {
            bool result = GetInnerExceptionDataBounds(e, index, out int beginIndex, out int endIndex);
            exceptionData = result ? e.Source.Substring(beginIndex, endIndex - beginIndex) : null;
            return result;
        }

        private static bool GetInnerExceptionDataBounds(Exception e, int index, out int beginIndex, out int endIndex)
        {
            return GetSectionBounds(e,
                SectionInnerExceptionDataBegin(index), SectionInnerExceptionDataEnd(index),
                out beginIndex, out endIndex);
        }

        /// <summary>
        /// On success, beginIndex is just past the opening tag and endIndex is at the closing tag,
        /// so the content is Source[beginIndex..endIndex]. Take Source "&lt;A&gt;xy&lt;/A&gt;" with
        /// tags "&lt;A&gt;" and "&lt;/A&gt;": the opening tag is found at 0, so begin is 3 and end
        /// is 5, giving "xy". For "&lt;A&gt;&lt;/A&gt;", begin equals end at 3, so the result is
        /// false. Empty sections count as absent.
        /// </summary>
        private static bool GetSectionBounds(Exception e, string sectionBegin, string sectionEnd, out int beginIndex, out int endIndex)
        {
            beginIndex = 0;
            endIndex = 0;

            // A null exception, or a null or empty Source, has no sections.
            if (string.IsNullOrEmpty(e?.Source))
            {
                return false;
            }

            beginIndex = e.Source.IndexOf(sectionBegin);
            if (beginIndex == -1)
            {
                return false;
            }
            beginIndex += sectionBegin.Length;

            endIndex = e.Source.IndexOf(sectionEnd, beginIndex);
            if (endIndex == -1 || beginIndex == endIndex)
            {
                return false;
            }
            return true;
        }

        private static void RemoveSection(Exception e, string sectionBegin, string sectionEnd)
        {
            if (!GetSectionBounds(e, sectionBegin, sectionEnd, out int beginIndex, out int endIndex))
            {
                return;
            }

            // Cuts out both tags together with the content. It steps back by the opening tag's
            // length and forward past the closing tag.
            e.Source = e.Source.Substring(0, beginIndex - sectionBegin.Length) + e.Source.Substring(endIndex + sectionEnd.Length);
        }

        private static bool ReplaceSectionValue(Exception e, string sectionBegin, string sectionEnd, string value)
        {
            if (!GetSectionBounds(e, sectionBegin, sectionEnd, out int beginIndex, out int endIndex))
            {
                return false;
            }

            // Only the content between the tags changes; the tags stay in place.
            e.Source = e.Source.Substring(0, beginIndex) + value + e.Source.Substring(endIndex);
            return true;
        }

        /// <summary>
        /// Managed-frame report: the header, a blank line, any external callstack from DxpExe, then
        /// the frames of every exception in the chain. No extra trace is added here.
        /// </summary>
        private static string GetReportTextOld(Exception e)
        {
            StringBuilder builder = new StringBuilder();
            AddHeader(builder, e);
            builder.AppendLine();
            AddExternalCallStack(builder);
            AddCallStack(builder, e, null);
            return builder.ToString();
        }

        /// <summary>
        /// Used by the first-chance fallback. The CallStack section holds the exception chain's
        /// frames followed by the frames of the given trace.
        /// </summary>
        public static string GetExtendedExceptionSource(Exception e, StackTrace trace)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SectionExceptionModuleBegin);
            builder.Append(ReportHelper.GetBaseExceptionModuleName(e));
            builder.Append(SectionExceptionModuleEnd);
            builder.AppendLine();
            builder.Append(SectionCallStackBegin);
            AddCallStack(builder, e, trace);
            builder.Append(SectionCallStackEnd);
            return builder.ToString();
        }

        /// <summary>
        /// Resulting layout: the module tag, a new line, the PreparedCallstack section, an optional
        /// ExceptionData section, then any inner sections copied by AddInnerException.
        /// </summary>
        public static string GetPreparedCallstackExceptionSource(Exception e, string preparedCallstack)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SectionExceptionModuleBegin);
            builder.Append(ReportHelper.GetBaseExceptionModuleName(e));
            builder.Append(SectionExceptionModuleEnd);
            AddException(builder, e, preparedCallstack);
            AddInnerException(builder, e);
            return builder.ToString();
        }

        /// <summary>
        /// Labels are padded to a fixed width so the colons line up. The remote-session line
        /// appears only when RemoteSessionDetector can decide. The main-thread line shows 1 when
        /// the current operating-system thread id equals the recorded one.
        /// </summary>
        private static void AddHeader(StringBuilder builder, Exception e)
        {
            builder.AppendLine($"date/time         : {ReportHelper.GetCurrentDateTime()}");
            builder.AppendLine($"computer name     : {Environment.MachineName}");
            builder.AppendLine($"user name         : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetUser()}");
            builder.AppendLine($"operating system  : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetOperationSystem()}");
            builder.AppendLine($"system language   : {System.Globalization.CultureInfo.CurrentCulture.EnglishName}");
            builder.AppendLine($"system up time    : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetSystemUptime()}");
            builder.AppendLine($"program up time   : {Melnotro.Designer.Mechatronic.ErrorReporting.ProcessInfo.GetUptime()}");
            builder.AppendLine($"processors        : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetProcessor()}");
            builder.AppendLine($"physical memory   : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetPhysicalMemory()}");
            builder.AppendLine($"free disk space   : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetDiskSpace()}");
            builder.AppendLine($"display mode      : {Melnotro.Designer.Mechatronic.ErrorReporting.EnvironmentInfo.GetDisplay()}");
            builder.AppendLine($"process id        : {Melnotro.Designer.Mechatronic.ErrorReporting.ProcessInfo.GetId()}");
            builder.AppendLine($"allocated memory  : {Melnotro.Designer.Mechatronic.ErrorReporting.ProcessInfo.GetMemory()}");
            builder.AppendLine($"command line      : {Environment.CommandLine}");
            builder.AppendLine($"executable        : {AppDomain.CurrentDomain.FriendlyName}");
            builder.AppendLine($"current module    : {ReportHelper.GetBaseExceptionModuleName(e)}");
            builder.AppendLine($"exception class   : {e.GetType().FullName}");
            builder.AppendLine($"exception message : {ReportHelper.GetExceptionMessage(e)}");
            if (RemoteSessionDetector.TryGetIsRemoteSession(out var isRemoteSession))
            {
                builder.AppendLine($"remote session    : {(isRemoteSession ? 1 : 0)}");
            }
            if (mainThreadId != 0)
            {
                builder.AppendLine($"main thread       : {(GetCurrentThreadId() == mainThreadId ? 1 : 0)}");
            }
        }
        private static void AddExternalCallStack(StringBuilder builder)
        {
            if (!DxpExe.ClientApiIsExternalErrorSet())
            {
                return;
            }

            // Adds the callstack text only when DxpExe reports that an external error is set and
            // the text is not empty.
            DxpExe.ClientApiGetExternalErrorInfo(out var callstack);
            if (!string.IsNullOrEmpty(callstack))
            {
                builder.AppendLine(callstack);
            }
        }

        /// <summary>
        /// Prints one line per frame, with every column padded to its widest value. Offsets are
        /// eight upper-case hex digits, so 26 becomes 0000001A. The thread header uses the managed
        /// thread id in upper-case hex. With no frames, nothing is written, not even the header.
        /// </summary>
        private static void AddCallStack(StringBuilder builder, Exception e, StackTrace trace)
        {
            var items = ReportCallStackBuilder.Build(e, trace);
            if (!items.Any())
            {
                return;
            }

            var maxModuleNameLength = items.Select(i => i.ModuleName.Length).Max();
            var maxUnitNameLength = items.Select(i => i.UnitName.Length).Max();
            // Frames without line information have LineNumber 0, which takes one character.
            var maxLineNumberLength = items.Select(i => i.LineNumber.ToString().Length).Max();

            builder.Append($@"thread ${Thread.CurrentThread.ManagedThreadId:X}:");
            foreach (var item in items)
            {
                builder.AppendLine();
                builder.Append(item.NativeOffset.ToString("X8"));
                builder.Append(" ");
                builder.Append(item.ModuleName.PadRight(maxModuleNameLength));
                builder.Append(" ");
                builder.Append(item.UnitName.PadRight(maxUnitNameLength));
                builder.Append(" ");
                builder.Append(item.LineNumber.ToString().PadRight(maxLineNumberLength));
                builder.Append(" ");
                builder.Append(item.MethodName);
            }
        }

        private static void AddException(StringBuilder builder, Exception e, string preparedCallstack)
        {
            builder.AppendLine();
            builder.Append(SectionPreparedCallstackBegin); // do not check for null: section is required even with zero length
            builder.Append(preparedCallstack);
            builder.Append(SectionPreparedCallstackEnd);
            if (GetExceptionData(e, out string exceptionData))
            {
                AddExceptionData(builder, exceptionData);
            }
        }

        /// <summary>
        /// Produces one key=value line per Data entry. CR and LF are written as a backslash
        /// followed by r or n, so each entry stays on one line. A value "a", newline, "b" becomes
        /// a\nb. Null keys or values become empty text. Trim drops the final line break. Returns
        /// false for a null exception or empty Data.
        /// </summary>
        private static bool GetExceptionData(Exception e, out string exceptionData)
        {
            string ObjToStr(object obj) =>
                (obj?.ToString() ?? string.Empty).Replace("\r", "\\r").Replace("\n", "\\n");

            exceptionData = null;
            if (e == null || e.Data.Count == 0)
            {
                return false;
            }

            var dataBuilder = new StringBuilder();
            foreach (var key in e.Data)
            {
                dataBuilder.AppendLine($@"{ObjToStr(((System.Collections.DictionaryEntry)key).Key)}=" +
                    $@"{ObjToStr(((System.Collections.DictionaryEntry)key).Value)}");
            }
            exceptionData = dataBuilder.ToString().Trim();

            return true;
        }

        /// <summary>
        /// Appends the section to the end of Source. If Source was null or empty, Trim removes the
        /// leading line break so the result starts with the tag.
        /// </summary>
        private static void AddExceptionData(Exception e, string exceptionData)
        {
            if (e is null)
            {
                return;
            }

            var builder = new StringBuilder(e.Source);
            AddExceptionData(builder, exceptionData);
            e.Source = builder.ToString().Trim();
        }

        private static void AddExceptionData(StringBuilder builder, string exceptionData)
        {
            builder.AppendLine();
            builder.Append(SectionExceptionDataBegin);
            builder.Append(exceptionData);
            builder.Append(SectionExceptionDataEnd);
        }

        /// <summary>
        /// Flattens the inner chain into this exception's Source. The inner exception's
        /// PreparedCallstack becomes index 0 and its ExceptionData becomes InnerExceptionData0. Its
        /// own inner sections at index i are copied as i+1. Because every level's Source was built
        /// this way when it was thrown, the whole chain is carried outward. Nothing is copied when
        /// the inner exception has no prepared stack.
        /// </summary>
        private static void AddInnerException(StringBuilder builder, Exception e)
        {
            var innerException = e.InnerException;
            if (innerException is null || !ExtractPreparedStack(innerException, out var preparedStack))
            {
                return;
            }

            AddPreparedInnerCallstack(builder, 0, preparedStack);

            if (ExtractExceptionData(innerException, out var exceptionData))
            {
                AddInnerExceptionData(builder, 0, exceptionData);
            }

            int index = 0;
            // Copying stops at the first index without a non-empty PreparedInnerCallstack section.
            while (ExtractPreparedInnerStack(innerException, index, out preparedStack))
            {
                var hasInnerExceptionData = ExtractInnerExceptionData(innerException, index, out exceptionData);

                // Pre-increment shifts each copied section one index deeper, to make room for the
                // inner exception's own section at 0.
                AddPreparedInnerCallstack(builder, ++index, preparedStack);

                if (hasInnerExceptionData)
                {
                    AddInnerExceptionData(builder, index, exceptionData);
                }
            }
        }

        private static void AddPreparedInnerCallstack(StringBuilder builder, int index, string preparedCallstack)
        {
            builder.AppendLine();
            builder.Append(SectionPreparedInnerCallstackBegin(index)); // do not check for null: section is required even with zero length
            builder.Append(preparedCallstack);
            builder.Append(SectionPreparedInnerCallstackEnd(index));
        }

        private static void AddInnerExceptionData(StringBuilder builder, int index, string exceptionData)
        {
            builder.AppendLine();
            builder.Append(SectionInnerExceptionDataBegin(index));
            builder.Append(exceptionData);
            builder.Append(SectionInnerExceptionDataEnd(index));
        }
    }
}
