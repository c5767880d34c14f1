/*
 * Captures the parts of one stack frame that the report prints. Missing file or method information
 * becomes an empty string, so the column padding never sees null.
 */
using System.Diagnostics;
using System.IO;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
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
            // This is zero when no line information is available.
            LineNumber = frame.GetFileLineNumber();
            // Only the bare file name is kept, so C:\src\Foo.cs becomes Foo; a frame without a
            // file name yields an empty string.
            UnitName = Path.GetFileNameWithoutExtension(frame.GetFileName()) ?? "";
            var method = frame.GetMethod();
            ModuleName = (method == null || method.Module == null) ? "" : method.Module.Name;
            // The method name is qualified with the reflected type's full name, giving for example
            // Namespace.Type.Method.
            MethodName = (method == null || method.ReflectedType == null)
                ? ""
                : method.ReflectedType.FullName + "." + method.Name;
        }
    }
}
