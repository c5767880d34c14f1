namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    /// <summary>
    /// A bus's constraint object, held as a net.
    /// </summary>
    public interface IConstraintBus : IConstraintNet
    {
    }
}
