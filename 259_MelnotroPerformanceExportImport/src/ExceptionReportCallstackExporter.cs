/*
 * Builds an exception report as a single string. It writes a version header, then each callstack
 * rendered by its own ToString, then a line holding a single dot. After that comes the same
 * callstacks and parameters encoded by the base64 exporter, so one string carries both a readable
 * part and an encoded part.
 */
namespace Melnotro.Performance.ExportImport
{
    using System;
    using System.Text;

    using Melnotro.Performance.Contracts;

    
    /// <inheritdoc cref="SimpleTextCallstackExporter" />
    /// <summary>
    /// Specialized exporter formatting inner exceptions with internal <see cref="Base64MelnotroCallstackExporter"/> text.
    /// </summary>
    public sealed class ExceptionReportCallstackExporter : CallstackTextExporter
    {
        private const int CallstackVersion = 2;

        private const string InnerExceptionSeparator = "==================== <<<<< Inner exception callstack : {0} >>>>> ====================";


        /// <inheritdoc />
        public ExceptionReportCallstackExporter()
            : base(InnerExceptionSeparator)
        {
        }


        /// <inheritdoc />
        public override string ExportToText(ICallstackList callstacks, IParameters parameters)
        {
            if (callstacks.Count < 1)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            // The version number comes from CallstackVersion, so the readable part always starts
            // with "Callstack v2".
            sb.AppendLine($"Callstack v{CallstackVersion}");
            for (int i = 0; i < callstacks.Count; i++)
            {
                // Separator lines go only between callstacks, so the first callstack has none
                // above it.
                if (i > 0)
                    sb.AppendLine(CallstackSeparatorLine(i));
                sb.AppendLine(callstacks[i].ToString(false, false, false));
            }
            sb.AppendLine(".");

            Base64MelnotroCallstackExporter base64Exporter = new Base64MelnotroCallstackExporter();
            sb.AppendLine(base64Exporter.ExportToText(callstacks, parameters));

            return sb.ToString();
        }
    }
}
