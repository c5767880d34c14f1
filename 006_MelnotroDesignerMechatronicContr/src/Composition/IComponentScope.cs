/*
 * A disposable holder whose Value is the instance produced by IComponentCompositionService.Create.
 */
using System.Diagnostics;

namespace Melnotro.Designer.Mechatronic.Contracts.Composition;

public interface IComponentScope<T> : IDisposable
    where T : class
{
    /// <summary>
    /// The current backing instance from the scope.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    T Value { get; }
}
