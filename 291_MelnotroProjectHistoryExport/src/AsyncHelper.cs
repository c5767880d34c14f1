using System;
using System.Threading.Tasks;

namespace Melnotro.ProjectHistory.Export
{
    /// <summary>Runs an asynchronous call to its end (and gives its result) on a pool thread (not in the first commit; written from its caller); its failure is thrown as is.</summary>
    public static class AsyncHelper
    {
        public static void RunSync(Func<Task> call) => Task.Run(call).GetAwaiter().GetResult();

        public static T RunSync<T>(Func<Task<T>> call) => Task.Run(call).GetAwaiter().GetResult();
    }
}
