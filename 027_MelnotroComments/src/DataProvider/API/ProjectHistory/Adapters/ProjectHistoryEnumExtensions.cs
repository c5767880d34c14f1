using System;
using Melnotro.Comments.Contracts.Model;
using Dto = Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;

namespace Melnotro.Comments.DataProvider.API.ProjectHistory.Adapters
{
    /// <summary>
    /// The project history service's kinds read as the model's: a change, file status or diff status
    /// by its name, an event and a released item by their meaning.
    /// </summary>
    internal static class ProjectHistoryEnumExtensions
    {
        public static T ToModel<T>(this Enum value) where T : struct
            => (T)Enum.Parse(typeof(T), value.ToString());

        public static ProjectHistoryEventType ToModel(this Dto.EventType value) => value switch
        {
            Dto.EventType.Created => ProjectHistoryEventType.ProjectCreated,
            Dto.EventType.Committed => ProjectHistoryEventType.ProjectCommitted,
            Dto.EventType.Released => ProjectHistoryEventType.ProjectReleased,
            Dto.EventType.Cloned => ProjectHistoryEventType.ProjectCloned,
            Dto.EventType.MCADChangesSuggested => ProjectHistoryEventType.MCADChangesSuggested,
            Dto.EventType.MCADChangesAccepted => ProjectHistoryEventType.MCADChangesAccepted,
            _ => ProjectHistoryEventType.ProjectMadeAvailableOnline
        };

        /// <summary>A project's source release, its fabrication outputs, its assembly release, other items.</summary>
        public static ReleasedType ToModel(this Dto.ReleasedType value) => value switch
        {
            Dto.ReleasedType.Project => ReleasedType.SRC,
            Dto.ReleasedType.FabOutput => ReleasedType.FAB,
            Dto.ReleasedType.Release => ReleasedType.ASM,
            _ => ReleasedType.OTHER
        };
    }
}
