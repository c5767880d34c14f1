/*
 * Turns stack frames into report items in a fixed order. The innermost exception's frames come
 * first, then each outer exception's frames, and finally the frames of the optional extra trace.
 * When A wraps B, the order is B's frames, A's frames, then the trace.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Melnotro.CrashReport
{
    internal static class ReportCallStackBuilder
    {
        public static List<ReportCallStackItem> Build(System.Exception e, StackTrace trace)
        {
            var result = new List<ReportCallStackItem>();

            AddStackTrace(result, e);

            if (trace != null)
            {
                AddStackTrace(result, trace.GetFrames());
            }

            return result;
        }

        private static void AddStackTrace(ICollection<ReportCallStackItem> items, System.Exception e)
        {
            if (e is null)
            {
                return;
            }

            if (e.InnerException != null)
            {
                AddStackTrace(items, e.InnerException);
            }

            // Builds the trace from the exception itself with file information. The null check in
            // the frame overload covers a trace without frames.
            AddStackTrace(items, new StackTrace(e, true).GetFrames());
        }

        private static void AddStackTrace(ICollection<ReportCallStackItem> items, StackFrame[] frames)
        {
            if (frames is null)
            {
                return;
            }

            foreach (var frame in frames)
            {
                items.Add(new ReportCallStackItem(frame));
            }
        }
    }
}
