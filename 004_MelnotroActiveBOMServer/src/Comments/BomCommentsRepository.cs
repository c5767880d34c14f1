/*
 * Keeps the known comment threads by id, together with each thread's current link to a BOM row.
 * Each thread is either attached, meaning it is listed under its matched row and in rowsByThreads,
 * or detached when BomCommentBinding finds no unique best row. Rows become known only through
 * OnBomChanged, so threads added before its first call stay detached until a BOM change rematches
 * all of them.
 */
using System.Collections.Generic;
using Melnotro.BOM;
using Melnotro.BOM.Schema;
using Rt_Comments.Interfaces;

namespace Melnotro.ActiveBOM.Server.Comments;

public class BomCommentsRepository
{
    /// <summary>
    /// A shared empty result for rows without threads, so these lookups allocate nothing.
    /// </summary>
    private static ICommentThread[] NoCommentsCollection { get; } = new ICommentThread[0];

    private readonly HashSet<IBomComponent> bomRows;

    private readonly Dictionary<string, ICommentThread> threads;
    private readonly Dictionary<IBomComponent, List<ICommentThread>> threadsByRows;
    private readonly Dictionary<string, IBomComponent> rowsByThreads;
    private readonly Dictionary<string, ICommentThread> detachedThreads;

    public BomCommentsRepository()
    {
        bomRows = new();

        // Every map keyed by thread id compares ids ignoring case.
        threads = new Dictionary<string, ICommentThread>(System.StringComparer.OrdinalIgnoreCase);
        threadsByRows = new Dictionary<IBomComponent, List<ICommentThread>>();
        rowsByThreads = new Dictionary<string, IBomComponent>(System.StringComparer.OrdinalIgnoreCase);
        detachedThreads = new Dictionary<string, ICommentThread>(System.StringComparer.OrdinalIgnoreCase);
    }

    public bool IsDetached(ICommentThread thread) => detachedThreads.ContainsKey(thread.GetThreadId());

    public void Add(ICommentThread thread)
    {
        string id = thread.GetThreadId();
        // An existing thread with the same id is replaced in the id map.
        threads[id] = thread;
        
        InitializeFor(thread);
    }
    
    public bool Remove(string threadId)
    {
        var removed = threads.Remove(threadId);
        if (rowsByThreads.TryGetValue(threadId, out var commentedRow))
        {
            rowsByThreads.Remove(threadId);
            // Removes only this thread from the row's list; the row entry goes once the list is empty.
            if (threadsByRows.TryGetValue(commentedRow, out var threadsForRow))
            {
                threadsForRow.RemoveAll(t => System.StringComparer.OrdinalIgnoreCase.Equals(t.GetThreadId(), threadId));
                if (threadsForRow.Count == 0)
                    threadsByRows.Remove(commentedRow);
            }
        }

        detachedThreads.Remove(threadId);
        
        // Reports only whether the id was in the main map. Row links and detached state are
        // cleared either way.
        return removed;
    }

    public void Clear()
    {
        threads.Clear();
        rowsByThreads.Clear();
        threadsByRows.Clear();
        detachedThreads.Clear();
    }

    public void OnBomChanged(IBomSchema schema)
    {
        // The link maps are rebuilt from scratch against the new rows, so rows from the previous
        // schema keep no threads.
        bomRows.Clear();
        bomRows.AddRange(schema.Components);

        rowsByThreads.Clear();
        threadsByRows.Clear();
        detachedThreads.Clear();
        
        foreach (var thread in threads.Values)
            InitializeFor(thread);
    }

    public IReadOnlyCollection<ICommentThread> GetThreads(IBomComponent component)
    {
        if (!threadsByRows.TryGetValue(component, out var threadsForRow))
            return NoCommentsCollection;

        // The wrapper is a read-only view of the live list, so later adds and removes for that row
        // show through it.
        return threadsForRow.AsReadOnly();
    }

    public bool TryGetCommentedRow(ICommentThread commentThread, out IBomComponent component)
        => rowsByThreads.TryGetValue(commentThread.GetThreadId(), out component);

    public bool TryGetById(string threadId, out ICommentThread commentThread)
        => threads.TryGetValue(threadId, out commentThread);

    private void InitializeFor(ICommentThread thread)
    {
        // Matching runs against the current bomRows. With no rows, the match fails and the thread
        // is detached.
        if (BomCommentBinding.TryGetMatchingBomRow(bomRows, thread, out var matchedRow))
        {
            if (!threadsByRows.TryGetValue(matchedRow, out var threadsForRow))
            {
                threadsForRow = new();
                threadsByRows.Add(matchedRow, threadsForRow);
            }

            threadsForRow.Add(thread);
            rowsByThreads[thread.GetThreadId()] = matchedRow;
        }
        else
        {
            detachedThreads[thread.GetThreadId()] = thread;
        }
    }
}
