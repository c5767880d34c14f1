/*
 * Names the kinds of project event a history can record, such as creation, release and commit.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum ProjectHistoryEventType
    {
        ProjectCreated,
        ProjectCloned,
        ProjectReleased,
        ProjectCommitted,
        MCADChangesAccepted,
        MCADChangesSuggested,
        ProjectMadeAvailableOnline,
    }
}
