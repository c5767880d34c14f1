/*
 * Sets up the divided-text exporter for exception reports. It keeps the '|' divider and passes the
 * inner-exception heading and the parameters marker as the two separator lines.
 */
namespace Melnotro.Performance.ExportImport
{
    /// <inheritdoc cref="DividedTextCallstackExporter" />
    /// <summary>
    /// Specialized exporter formatting inner exceptions.
    /// </summary>
    public sealed class ExceptionDividedTextCallstackExporter : DividedTextCallstackExporter
    {
        private const string InnerExceptionSeparator = "<<<<< Inner exception callstack : {0} >>>>>";
        private const string ExceptionParametersSeparator = "<<<<< Parameters >>>>>";


        /// <inheritdoc />
        public ExceptionDividedTextCallstackExporter()
            : base(InnerExceptionSeparator, ExceptionParametersSeparator)
        {
        }
    }
}
