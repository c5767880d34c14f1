using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Core
{
    /// <summary>
    /// Counts where the components placed on the schematics come from, for the usage statistics.
    /// </summary>
    public interface IComponentSourceTracker
    {
        void ComponentPlaced(ISchDataComponent component);
    }
}
