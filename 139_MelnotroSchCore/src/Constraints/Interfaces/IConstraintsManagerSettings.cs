/*
 * Exposes the constraints unit system as a read-only string setting.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintsManagerSettings
    {
        string UnitSystem { get; }
    }
}
