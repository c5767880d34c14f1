/*
 * Signals an object type that is obsolete or cannot be edited directly, optionally carrying that
 * type's TObjectId in the message.
 */
using System;
using Rt_Schematic;

namespace Melnotro.Sch.Commands.Exceptions
{
    public class EditorObsoleteException : Exception
    {
        /// <summary>
        /// Set only by the TObjectId constructor; the other constructors leave it at its default
        /// value.
        /// </summary>
        public TObjectId ObjectId { get; }
        public EditorObsoleteException()
        {
        }

        public EditorObsoleteException(string message)
            : base(message)
        {
        }

        public EditorObsoleteException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public EditorObsoleteException(TObjectId objectId)
            : base(string.Format("Object of type '{0}' is obsolete or cannot be edited directly.", objectId))
        {
            ObjectId = objectId;
        }
    }
}
