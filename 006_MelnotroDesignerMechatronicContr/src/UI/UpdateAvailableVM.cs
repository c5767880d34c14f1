using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts.UI
{
    /// <summary>
    /// The view model of the dialog offering a newer version: the current and the new version,
    /// whether the user accepted the download, and whether this version is not to be offered again.
    /// </summary>
    public class UpdateAvailableVM : IAbstractVM
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string CurrentVersion { get; set; }

        public string NewVersion { get; set; }

        public bool ResultOK { get; set; }

        public bool DoNotShowForThisVersion { get; set; }

        public bool ModalResultOK()
        {
            return ResultOK;
        }
    }
}
