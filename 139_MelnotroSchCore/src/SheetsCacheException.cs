/*
 * InvalidOperationException subclass for sheets cache errors, with a message-only constructor and
 * one that also takes an optional inner exception.
 */
using System;

namespace Melnotro.Sch.Core
{
    public class SheetsCacheException : InvalidOperationException
    {
        public SheetsCacheException(string message)
            : base(message)
        {
        }

        public SheetsCacheException(string message, Exception? innerException)
            : base(message, innerException)
        {
        }
    }
}
