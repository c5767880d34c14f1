using System;
using System.Threading.Tasks;

namespace Melnotro.ProjectHistory.Export
{
    /// <summary>Runs an asynchronous call to its end on a pool thread (not in the first commit; written from its caller); its failure is thrown as is.</summary>
    public static class AsyncHelper
    {
        public static void RunSync(Func<Task> call) => Task.Run(call).GetAwaiter().GetResult();
    }
}
