/*
 * Sealed exception type whose three constructors pass an optional message and inner exception to
 * Exception.
 */
using System;

namespace Melnotro.Pcb.DataModel.Primitives;

sealed class EPrimitiveError : Exception
{
    public EPrimitiveError() { }
    public EPrimitiveError(String message) : base(message) { }
    public EPrimitiveError(String message, Exception inner) : base(message, inner) { }
}
