/*
 * Exception carrying a command error message, given directly, formatted, or left out.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    public class ECommandError : Exception
    {
        public ECommandError(string message) : base(message)
        {
            ;
        }

        /// <summary>
        /// string.Format runs before the base constructor, so each placeholder needs a matching
        /// argument.
        /// </summary>
        public ECommandError(string format, params object[] parameters) : base(string.Format(format, parameters))
        {
            ;
        }

        public ECommandError()
        {
            ;
        }
    }
}
