using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Indication item shown for a single design change.
    /// </summary>
    public interface IChangeIndicationItem : IDisposable
    {
        /// <summary>
        /// Advances the animation to animationParameter; the bool reports the outcome of the
        /// update.
        /// </summary>
        bool Update(double animationParameter);
    }
}
