/*
 * Whether an operation succeeded, plus an exception for failure.
 */
using System;

namespace Melnotro.BOM
{
    public interface IResult
    {
        bool Success { get; }
        Exception Error { get; }
    }
}
