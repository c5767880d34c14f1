using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;

namespace Melnotro.Sch.Interfaces.Core.CompatibilityData
{
    /// <summary>
    /// A compatibility note of a kind of the constraint manager's data.
    /// </summary>
    public interface IConstraintManagerDataCompatibilityData : ICompatibilityData
    {
        ConstraintManagerDataType DataType { get; }
    }
}
