/*
 * Flattens an exception chain, plus an optional extra stack trace, into one list of report frames.
 * The deepest inner exception's frames come first, then those of each outer exception, then the
 * extra trace's frames.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class ReportCallStackBuilder
    {
        public static List<ReportCallStackItem> Build(System.Exception e, StackTrace trace)
        {
            var items = new List<ReportCallStackItem>();
            AddStackTrace(items, e);
            if (trace != null)
            {
                AddStackTrace(items, trace.GetFrames());
            }
            return items;
        }

        private static void AddStackTrace(ICollection<ReportCallStackItem> items, System.Exception e)
        {
            if (e == null)
            {
                return;
            }
            
            // Recursing before adding this exception's own frames puts the innermost exception's
            // frames at the top of the list.
            if (e.InnerException != null)
            {
                AddStackTrace(items, e.InnerException);
            }

            // Passing true asks for file names and line numbers wherever symbol information is
            // available.
            var trace = new StackTrace(e, true);
            AddStackTrace(items, trace.GetFrames());
        }

        private static void AddStackTrace(ICollection<ReportCallStackItem> items, StackFrame[] frames)
        {
            // A null frame array adds nothing to the list.
            if (frames == null)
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
