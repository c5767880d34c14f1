using System;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// A document file written by a newer version of the system designer than this one reads; its
    /// message is the one shown to the user.
    /// </summary>
    [Serializable]
    public class VersionUnsupportedException : Exception
    {
        public VersionUnsupportedException(string message)
            : base(message)
        {
        }

        public VersionUnsupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected VersionUnsupportedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
