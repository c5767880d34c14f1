using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Abstract type of view model
    /// </summary>
    public interface IAbstractVM : INotifyPropertyChanged
    {

        /// <summary>
        /// Return state of action performed in UI
        /// </summary>
        /// <returns></returns>
        bool ModalResultOK();
    }
}
