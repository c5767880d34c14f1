/*
 * Writes callstacks as plain text, one line per frame using the frame's name with its source
 * location. Each callstack can have a block of its parameters above it, and a separator line is
 * written between callstacks. The three constructors only chain down to the base, passing null for
 * any separator that is not given.
 */
namespace Melnotro.Performance.ExportImport
{
    using System.Text;

    using Melnotro.Performance.Contracts;


    /// <inheritdoc cref="CallstackExporter" />
    /// <summary>
    /// Text file callstack exporter, outputs callstack outline as plain text.
    /// </summary>
    /// <remarks>
    /// MUST NOT be used for import because of ambiguity of exported outline parsing.
    /// </remarks>
    public sealed class SimpleTextCallstackExporter : CallstackTextExporter
    {
        /// <inheritdoc />
        public SimpleTextCallstackExporter()
            : this(null)
        {
        }


        /// <inheritdoc />
        public SimpleTextCallstackExporter(string? callstacksSeparatorLine)
            : this(callstacksSeparatorLine, null)
        {
        }


        /// <inheritdoc />
        public SimpleTextCallstackExporter(string? callstacksSeparatorLine, string? callstackParametersSeparatorLine)
            : base(callstacksSeparatorLine, callstackParametersSeparatorLine)
        {
        }


        /// <inheritdoc />
        public override string ExportToText(ICallstackList callstacks, IParameters parameters)
        {
            // An empty list yields an empty string.
            if (callstacks.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < callstacks.Count; i++)
            {
                // A separator is written only when the buffer already holds text. If a callstack
                // writes nothing at all, the next callstack gets no separator before it.
                if (sb.Length > 0)
                    sb.AppendLine(CallstackSeparatorLine(i));

                ICallstack callstack = callstacks[i];

                // The block is written whenever the callstack has parameters, even when no
                // separator line is set. In that case AppendLine(null) writes just an empty line
                // above and below the block.
                string callstackParameters = GetCallstackParameters(callstack);
                if ( ! string.IsNullOrEmpty(callstackParameters))
                {
                    sb.AppendLine(CallstackParametersSeparatorLine);
                    sb.Append(callstackParameters);
                    sb.AppendLine(CallstackParametersSeparatorLine);
                }

                foreach (ICallstackFrame frame in callstack.Frames)
                {
                    string text;
                    if (frame.IsEmpty)
                    {
                        if (SkipEmptyFrames)
                            continue;

                        text = "<unknown>";
                    }
                    else
                    {
                        // Unresolved frames get the prefix "<unresolved> " but still show whatever
                        // name and location the frame has.
                        text = frame.IsSymbolResolved
                               ? frame.NameWithSourceLocation
                               : "<unresolved> " + frame.NameWithSourceLocation;
                    }
                    sb.AppendLine(text);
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

                // Each parameter becomes one line in the form "Key: value".
                sb.AppendLine($"{param.Key}: {param.Value.AsString()}");
            }
            return sb.ToString();
        }
    }
}
