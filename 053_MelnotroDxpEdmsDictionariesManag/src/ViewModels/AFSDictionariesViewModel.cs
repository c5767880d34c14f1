/*
 * Backs the dictionaries options view. Its command forwards to the manager's OpenManagementPage,
 * which shows the confirmation dialog. GetModified always returns false, so the page never reports
 * unsaved changes.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.DictionariesManager.ViewModels
{
    public class AFSDictionariesViewModel : NotifyPropertyChangedBase
    {
        private readonly IEDMS_DictionariesManager dictionariesManager;

        public AFSDictionariesViewModel(IEDMS_DictionariesManager dictionariesManager)
        {
            // The command is created before the manager field is set, but it reads the field only
            // when executed.
            ManageDictionariesCommand = new SimpleCommand(OnManageDictionaries);
            this.dictionariesManager = dictionariesManager;
        }

        public ICommand ManageDictionariesCommand { get; }

        private void OnManageDictionaries()
        {
            dictionariesManager.OpenManagementPage();
        }

        internal bool GetModified()
        {
            return false;
        }
    }
}
