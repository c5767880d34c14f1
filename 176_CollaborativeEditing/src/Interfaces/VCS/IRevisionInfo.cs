/*
 * Describes one revision by its identifier, author, comment, date and lifecycle phase.
 */
using System;

namespace CollaborativeEditing.Interfaces.VCS
{
    public interface IRevisionInfo
    {
        string Revision { get; }
        string UserName { get; }
        string Comment { get; }
        DateTime Date { get; }
        string LifeCyclePhase { get; }
    }
}
