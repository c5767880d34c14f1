/*
 * Base view model contract: initialization, data loading, a unit-system query and access to a
 * messenger.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
{
    public interface IViewModel
    {
        /// <summary>
        /// Options default to null, so a caller can initialize without arguments.
        /// </summary>
        void Initialize(object options = null);
        void LoadData();
        string GetCurrentUnitSystem();
        IMessenger Messenger { get; }
    }
}
