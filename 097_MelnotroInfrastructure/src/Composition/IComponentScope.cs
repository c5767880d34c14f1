/*
 * Disposable holder of a resolved component; disposing it ends the scope of Value.
 */
using System;
using System.Diagnostics;

namespace Melnotro.Infrastructure.Composition
{
    public interface IComponentScope<T> : IDisposable where T : class
    {
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        T Value { get; }
    }
}
