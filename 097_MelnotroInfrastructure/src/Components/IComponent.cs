using System;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// A loaded component; disposing it releases its container.
    /// </summary>
    public interface IComponent : IDisposable
    {
    }
}
