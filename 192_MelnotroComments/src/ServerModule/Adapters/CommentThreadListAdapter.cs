/*
 * Exposes a fixed collection of comment threads through ICommentThreadList. Every thread is
 * wrapped once in the constructor by a type-matching factory and held in an array for count and
 * index access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;
 
internal class CommentThreadListAdapter : ICommentThreadList
{
    private readonly ICommentThread[] threads;

    public CommentThreadListAdapter(IEnumerable<CommentThread> threads, IProjectInfo projectInfo,
        IUserManagerService userManagerService)
    {
        // A null sequence produces an empty list, and every thread is wrapped eagerly here.
        this.threads = threads?.Select(t => CommentThreadAdapterFactory(t, projectInfo, userManagerService)).ToArray()
            ?? [];
    }

    /// <summary>
    /// Graphical threads are tested before general task threads; any other thread type throws
    /// NotImplementedException.
    /// </summary>
    internal static ICommentThread CommentThreadAdapterFactory(CommentThread commentThread,
        IProjectInfo projectInfo, IUserManagerService userManagerService)
    {
        if (commentThread is CommentThreadGraphical graphicalThread)
        {
            return new CommentThreadGraphicalAdapter(graphicalThread, projectInfo, userManagerService);
        }

        if (commentThread is GeneralTaskThread generalTaskThread)
        {
            return new GeneralTaskThreadAdapter(generalTaskThread, projectInfo, userManagerService);
        }

        throw new NotImplementedException(nameof(CommentThreadAdapterFactory));
    }

    #region ICommentThreadList

    public int GetCount()
    {
        return threads.Length;
    }

    public ICommentThread GetThread(int index)
    {
        // An index outside 0..Count-1 throws IndexOutOfRangeException from the array.
        return threads[index];
    }

    #endregion

}
