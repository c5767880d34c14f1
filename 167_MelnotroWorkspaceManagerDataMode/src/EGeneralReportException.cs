/*
 * Exception for report errors, with three message options: a literal message, a string.Format
 * pattern with arguments, or none.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    public class EGeneralReportException : Exception
    {
        public EGeneralReportException(string message) : base(message)
        {
            ;
        }

        public EGeneralReportException(string format, params object[] parameters) : base(string.Format(format, parameters))
        {
            ;
        }

        /// <summary>
        /// Leaves the message to the base Exception default.
        /// </summary>
        public EGeneralReportException()
        {
            ;
        }
    }
}
