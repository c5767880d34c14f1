/*
 * Collects user profiles, skipping nulls and profiles whose user id already appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Helpers;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal class UserProfileList : IUserProfileList
{
    private readonly List<IUserProfile> list = new();

    public void Add(IUserProfile argItem)
    {
        // Ids are compared with the SameText helper by a linear scan, so each add costs one pass
        // over the list.
        if (argItem is null ||
            list.FirstOrDefault(user => user.GetUserId().SameText(argItem.GetUserId())) is not null)
        {
            return;
        }

        list.Add(argItem);
    }

    public int GetCount()
    {
        return list.Count;
    }

    /// <summary>
    /// An out-of-range index returns null instead of throwing.
    /// </summary>
    public IUserProfile GetItem(int argIndex)
    {
        if (argIndex < 0 || argIndex >= list.Count)
        { 
            return null;
        }
        return list[argIndex];
    }
}
