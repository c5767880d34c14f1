/*
 * A single named parameter whose value is held as a string.
 */
namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface IReuseItemParameter
    {
        string Name { get; }

        string Value { get; }
    }
}
