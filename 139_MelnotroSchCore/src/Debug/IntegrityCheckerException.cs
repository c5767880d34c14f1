/*
 * Exception type carrying only a message string.
 */
using System;

namespace Melnotro.Sch.Core.Debug
{
    public class IntegrityCheckerException : Exception
    {
        public IntegrityCheckerException(string message) : base(message)
        {
        }
    }
}
