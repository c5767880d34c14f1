using System;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Thrown when the user stops a migration: it is reported as canceled, not as failed.
    /// </summary>
    public class StopException : Exception
    {
        public StopException(string message) : base(message)
        {
        }
    }
}
