using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Common.Wpf
{
    /// <summary>
    /// A value made asynchronously, once, when it is first asked for: Value is the task that makes
    /// it (started on the thread pool), and the lazy value itself can be awaited.
    /// </summary>
    public class AsyncLazy<T> : Lazy<Task<T>>
    {
        public AsyncLazy(Func<Task<T>> taskFactory)
            : base(() => Task.Run(taskFactory))
        {
        }

        public AsyncLazy(Func<Task<T>> taskFactory, LazyThreadSafetyMode mode)
            : base(() => Task.Run(taskFactory), mode)
        {
        }

        public TaskAwaiter<T> GetAwaiter() => Value.GetAwaiter();
    }
}
