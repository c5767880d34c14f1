/*
 * Keeps a duplicate-free list of integer ids: AddBookmark skips ids already present,
 * RemoveBookmark drops one, and IsBookmarkInList searches linearly.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;

public class IdBookmarkManager
{
    private readonly List<int> bookmarks = new List<int>();

    public bool IsBookmarkInList(int id)
    {
        return bookmarks.Contains(id);
    }

    public void AddBookmark(int id)
    {
        if (!IsBookmarkInList(id))
        {
            bookmarks.Add(id);
        }
    }

    public void RemoveBookmark(int id)
    {
        bookmarks.Remove(id);
    }
}
