/*
 * Awaits a task from async void, so callers need not wait for it.
 */
using System.Threading.Tasks;

namespace PDNAnalyzer.Contracts.Extensions;

#pragma warning disable 1998
public static class TaskExtensions
{
    public static async void DoNotWait(this Task task)
    {
        await task;
    }
} 
#pragma warning restore 1998
