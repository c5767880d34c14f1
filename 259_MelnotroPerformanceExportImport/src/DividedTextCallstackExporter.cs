namespace Melnotro.Performance.ExportImport
{
    using System;
    using System.IO;
    using System.Text;

    using Melnotro.Performance.Contracts;


    /// <summary>
    /// Text callstack exporter, outputs each frame as module, method, file name and line number columns separated by a divider char.
    /// </summary>
    /// <remarks>
    /// MUST NOT be used for import because of ambiguity of exported outline parsing.
    /// </remarks>
    public class DividedTextCallstackExporter : CallstackTextExporter
    {
        private readonly char divider;


        /// <summary>
        /// Some default constructor.
        /// </summary>
        public DividedTextCallstackExporter()
            : this('|')
        {
        }


        /// <inheritdoc />
        public DividedTextCallstackExporter(string? callstacksSeparatorLine, string? callstackParametersSeparatorLine)
            : this('|', callstacksSeparatorLine, callstackParametersSeparatorLine)
        {
        }


        /// <summary>
        /// All-in-one constructor.
        /// </summary>
        /// <param name="divider">Divider char.</param>
        /// <param name="callstacksSeparatorLine">Text lines which will be output before each callstack. If <c>null</c> or empty, no lines will be included.</param>
        /// <param name="callstackParametersSeparatorLine">Line which will heve the specified length, which will be output at the top and bottom of the parameters output section before each callstack. If <c>null</c> or empty, section has not be output.</param>
        public DividedTextCallstackExporter(
            char divider,
            string? callstacksSeparatorLine = null,
            string? callstackParametersSeparatorLine = null)
            : base(callstacksSeparatorLine, callstackParametersSeparatorLine)
        {
            this.divider = divider;
        }


        /// <summary>
        /// Splits a frame into module and method columns. The module is the file name of the load
        /// path, and is null when the frame has no module info.
        /// </summary>
        private static void GetModuleAndMethod(ICallstackFrame frame, out string? module, out string? method)
        {
            module = Path.GetFileName(frame.ModuleInfo?.LoadPath);

            int p;
            // A "module!method" name keeps only the part after the first '!'. A bare name equal to
            // the module name (case-insensitive) gives a null method, so the module does not show
            // twice on the row.
            if ((p = frame.Name.IndexOf('!')) >= 0)
                method = frame.Name.Substring(p + 1);
            else
                method = string.Equals(frame.Name, module, StringComparison.InvariantCultureIgnoreCase) ? null : frame.Name;

            // The unresolved marker is added only when there is a method text to prefix. An empty
            // method column stays empty.
            if ( ! frame.IsSymbolResolved && !string.IsNullOrEmpty(method))
                method = "<unresolved> " + method;
        }


        private static void GetFileNameAndLineNumber(ICallstackFrame frame, out string? fileName, out string? lineNumber)
        {
            fileName = Path.GetFileName(frame.SourceLocation?.FileName);
            // The line number is null when there is no source location, so the column is left
            // blank rather than showing 0.
            lineNumber = frame.SourceLocation?.LineNumber.ToString();
        }


        /// <inheritdoc />
        public override string ExportToText(ICallstackList callstacks, IParameters parameters)
        {
            // An empty list gives an empty string, with no parameter or separator lines.
            if (callstacks.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < callstacks.Count; i++)
            {
                // The separator goes only between callstacks. The first one is not preceded by a
                // separator, because the builder is still empty at that point.
                if (sb.Length > 0)
                    sb.AppendLine(CallstackSeparatorLine(i));

                ICallstack callstack = callstacks[i];

                // The parameters block is written only when a separator line is configured. This
                // exporter's constructors leave it null by default, so parameters are then left
                // out.
                if ( ! string.IsNullOrEmpty(CallstackParametersSeparatorLine))
                {
                    string callstackParameters = GetCallstackParameters(callstack);
                    // A callstack whose only parameter is CallstackIndex gives an empty block, and
                    // the bracketing separator lines are then skipped.
                    if ( ! string.IsNullOrEmpty(callstackParameters))
                    {
                        sb.AppendLine(CallstackParametersSeparatorLine);
                        sb.Append(callstackParameters);
                        sb.AppendLine(CallstackParametersSeparatorLine);
                    }
                }

                foreach (ICallstackFrame frame in callstack.Frames)
                {
                    string? module;
                    string? method;
                    string? fileName;
                    string? lineNumber;
                    if (frame.IsEmpty)
                    {
                        if (SkipEmptyFrames)
                            continue;

                        // An empty frame that is kept still writes a row of three dividers, so the
                        // column count stays the same on every row.
                        module = null;
                        method = null;
                        fileName = null;
                        lineNumber = null;
                    }
                    else
                    {
                        GetModuleAndMethod(frame, out module, out method);
                        GetFileNameAndLineNumber(frame, out fileName, out lineNumber);
                    }
                    // Only the method is cleaned of dividers. A divider inside a module or file
                    // name would shift the columns of that row.
                    sb.AppendLine($"{module}{divider}{RemoveDivider(method)}{divider}{fileName}{divider}{lineNumber}");
                }
            }
            return sb.ToString();
        }


        private string GetCallstackParameters(ICallstack callstack)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var param in callstack.Parameters)
            {
                if (string.Equals(param.Key, "CallstackIndex"))
                    continue; // skip CallstackIndex parameter in output

                // Keys and values are cleaned of dividers, so each parameter line splits into
                // exactly two columns.
                sb.AppendLine($"{RemoveDivider(param.Key)}{divider}{RemoveDivider(param.Value.AsString())}");
            }
            return sb.ToString();
        }


        private string? RemoveDivider(string? s)
        {
            // Every divider becomes a space. For example, with '|', "a|b" becomes "a b". Null
            // passes through unchanged.
            return (s == null) ? s : s.Replace(divider, ' ');
        }
    }
}
