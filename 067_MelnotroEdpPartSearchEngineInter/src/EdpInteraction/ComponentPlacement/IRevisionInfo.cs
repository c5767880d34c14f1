using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement
{
    /// <summary>
    /// LastRevision is untyped; callers must cast it to the type they expect.
    /// </summary>
    public interface IRevisionInfo
    {
        /// <summary>
        /// The details of the component revision.
        /// </summary>
        ComponentDetails LastRevisionDetails { get; }

        /// <summary>
        /// The component revision as an untyped object.
        /// </summary>
        object LastRevision { get; }
    }
}
