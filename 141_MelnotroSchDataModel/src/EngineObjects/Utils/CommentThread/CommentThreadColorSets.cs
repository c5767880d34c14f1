/*
 * Gives each comment author a color-set index, handing indices out in turn up to a count read once
 * from the comments service preferences when the shared instance is built. An author keeps the
 * first index it gets.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.CommentThread
{
    public class CommentThreadColorSets
    {
        private readonly Dictionary<string, int> authors;
        private readonly int maxColorSets;
        private int lastIndex;

        public static CommentThreadColorSets Instance { get; } = new CommentThreadColorSets();
        private CommentThreadColorSets()
        {
            authors = new Dictionary<string, int>();
            maxColorSets = GetCommentsServicePreferences().SchCommentThreadColorSetCount();
            lastIndex = -1;
        }

        private Rt_EDMS.IEDMS_CommentsServicePreferences GetCommentsServicePreferences()
        {
            var edmsManager = EDP.Utils.GetDXPServerManager();
            // When no comments service exists, a custom one is fetched or created with empty
            // arguments so that preferences can still be read.
            return (edmsManager.GetCommentsService() ??
                    edmsManager.GetOrCreateCustomCommentsService(string.Empty, string.Empty))
                   .Preferences();
        }

        public int GetColorSetIndexForAuthor(string authorUniqueId)
        {
            if (authors.TryGetValue(authorUniqueId, out var colorSetIndex))
            {
                return colorSetIndex;
            }

            // Indices wrap to 0, so with a count of 3 authors A, B, C and D get 0, 1, 2 and 0.
            // With a count of 0 every new author gets 0.
            lastIndex++;
            if (lastIndex >= maxColorSets)
            {
                lastIndex = 0;
            }

            authors[authorUniqueId] = lastIndex;
            return lastIndex;
        }
    }
}
