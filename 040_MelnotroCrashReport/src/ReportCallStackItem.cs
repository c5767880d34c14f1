/*
 * Copies one stack frame's offset, line, file and method details into the columns that
 * AddCallStack prints. Missing parts become empty strings, so the width calculations never meet a
 * null. Without symbols, LineNumber is 0.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Melnotro.CrashReport
{
    internal class ReportCallStackItem
    {
        public int NativeOffset { get; set; }
        public int LineNumber { get; set; }
        public string ModuleName { get; set; }
        public string UnitName { get; set; }
        public string MethodName { get; set; }

        public ReportCallStackItem(StackFrame frame)
        {
            NativeOffset = frame.GetNativeOffset();
            LineNumber = frame.GetFileLineNumber();
            // Path.GetFileNameWithoutExtension returns null for a null file name, hence the
            // fallback. C:\src\Foo.cs gives "Foo".
            UnitName = Path.GetFileNameWithoutExtension(frame.GetFileName()) ?? "";

            var method = frame.GetMethod();
            ModuleName = method == null || method.Module == null ? "" : method.Module.Name;
            // Joins the reflected type's full name and the method name, so Run on Ns.Worker
            // becomes "Ns.Worker.Run".
            MethodName = method == null || method.ReflectedType == null ? "" : method.ReflectedType.FullName + '.' + method.Name;
        }
    }
}
