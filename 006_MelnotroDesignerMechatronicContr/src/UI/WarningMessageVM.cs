using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts.UI
{
    /// <summary>
    /// The view model of a warning dialog: its caption and message; it has only the OK answer.
    /// </summary>
    public class WarningMessageVM : IAbstractVM
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Caption { get; set; }

        public string Message { get; set; }

        public bool ModalResultOK()
        {
            return true;
        }
    }
}
