/*
 * Like the plain result, with the data produced; covariant in T.
 */
using System;

namespace Melnotro.BOM
{
    public interface IResult<out T>
    {
        bool Success { get; }
        Exception Error { get; }
        T Data { get; }
    }
}
