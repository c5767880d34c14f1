/*
 * Declares a comment-history item, with an ID, a full name and read-only value and display text.
 * It also declares a service that lists and saves these items under a string key and reports a
 * maximum size.
 */
using Melnotro.VersionControl.Contracts.Models.History;
using System.Collections.Generic;

namespace Melnotro.VersionControl.Contracts.Interfaces.History
{
    public interface ICommentHistoryItem
    {
        int ID { get; set; }

        string FullName { get; set; }

        string Value { get; }

        string DisplayValue { get; }
    }

    public interface ICommentHistoryService
    {
        IEnumerable<ICommentHistoryItem> GetAll(string key);

        void Save(ICommentHistoryItem item, string key);

        int MaxSize { get; }
    }
}
