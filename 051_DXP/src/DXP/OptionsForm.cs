using System.Windows.Forms;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The base of a preferences page's form: the host shows it inside its preferences dialog and
    /// drives it through the page (<see cref="OptionsPage"/>). Controls read the stored options in
    /// SetStateControls and write them back in GetStateControls; the data manager the form creates
    /// once is what the host exports and imports the page's options through.
    /// </summary>
    public class OptionsForm : Form
    {
        private bool modified;
        private IOptionsFormDataManager dataManager;
        private bool dataManagerCreated;

        public OptionsForm()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
        }

        public virtual bool GetModified()
        {
            return modified;
        }

        public virtual void SetModified(bool argValue)
        {
            modified = argValue;
        }

        protected virtual void ClearModified()
        {
            modified = false;
        }

        public virtual void GetStateControls()
        {
        }

        public virtual void SetStateControls()
        {
        }

        public virtual int GetNotificationCode()
        {
            return 0;
        }

        public virtual void SetDefaultState()
        {
        }

        public virtual void PostEditControls()
        {
        }

        /// <summary>
        /// Writes the controls back to the options when something changed; true when applied.
        /// </summary>
        public virtual bool TryApplyFormOptions()
        {
            if (GetModified())
            {
                GetStateControls();
            }
            return true;
        }

        public virtual void SetKeywords(string argCommaList)
        {
        }

        public IOptionsFormDataManager DataManager
        {
            get
            {
                if (!dataManagerCreated)
                {
                    dataManager = CreateDataManager();
                    dataManagerCreated = true;
                }
                return dataManager;
            }
        }

        protected virtual IOptionsFormDataManager CreateDataManager()
        {
            return null;
        }
    }
}
