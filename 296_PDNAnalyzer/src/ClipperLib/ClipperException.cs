/*
 * Exception type that carries only a text description, deriving directly from Exception.
 */
#pragma warning disable 219

using System;

namespace ClipperLib
{
    class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) {}
    }

}
