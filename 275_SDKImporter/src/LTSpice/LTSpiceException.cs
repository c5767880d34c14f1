using System;

namespace SDKImporter.LTSpice
{
    /// <summary>
    /// An LTSpice file or project that cannot be read or imported; the importer logs its message.
    /// </summary>
    class LTSpiceException : Exception
    {
        public LTSpiceException(string message)
            : base(message)
        {
        }
    }
}
