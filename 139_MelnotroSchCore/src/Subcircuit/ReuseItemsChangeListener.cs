/*
 * Turns design reuse server notices into .NET events by splitting the pipe-separated GUID string
 * into an array; local item notices are ignored.
 */
using System;
using Rt_DesignReuse.Interfaces;

namespace Melnotro.Sch.Core.Subcircuit;

internal class ReuseItemsChangeListener : IDesignReuseListener
{
    public event EventHandler<string[]> ServerReuseItemsAddedOrUpdated;
    public event EventHandler<string[]> ServerReuseItemsDeleted;
    
    public void OnNotifyLocalItemChanged(string itemPath)
    {
    }

    public void OnNotifyLocalItemDeleted(string itemPath)
    {
    }

    public void OnNotifyServerItemsChanged(string itemGuids)
    {
        // An empty input gives a one-element array holding an empty string.
        string[] guids = itemGuids.Split('|');
        ServerReuseItemsAddedOrUpdated?.Invoke(this, guids);
    }

    public void OnNotifyServerItemsDeleted(string itemGuids)
    {
        string[] guids = itemGuids.Split('|');
        ServerReuseItemsDeleted?.Invoke(this, guids);
    }
}
