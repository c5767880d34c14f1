/*
 * Describes a life cycle state: its identifier, name, numeric color and hidden flag.
 */
using System;
namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface ILifeCycleState
    {
        string Guid { get; }

        string Name { get; }

        uint Color { get; }

        bool IsHidden { get; }
    }
}
