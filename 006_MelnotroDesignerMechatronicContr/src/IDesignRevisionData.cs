/*
 * Holds the identifying data of one revision: project and revision IDs, when and by whom, and a
 * comment. Every property is read-write.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Basic interface for tracking data revisions
    /// </summary>
    public interface IDesignRevisionData
    {
        string ProjectID
        {
            get; set;
        }
        string ID
        {
            get; set;
        }

        DateTime Timestamp
        {
            get; set;
        }

        string UserID
        {
            get; set;
        }

        string CachedUserName
        {
            get; set;
        }

        string Comment
        {
            get; set;
        }
    }
}
