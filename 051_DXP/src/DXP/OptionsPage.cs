using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The host's view of a preferences page: each call goes to the page's form.
    /// </summary>
    public class OptionsPage : IOptionsPage
    {
        public OptionsPage(OptionsForm form)
        {
            Form = form;
        }

        public OptionsForm Form { get; }

        public bool GetModified() => Form.GetModified();

        public void SetModified(bool argValue) => Form.SetModified(argValue);

        public void GetStateControls() => Form.GetStateControls();

        public void SetStateControls() => Form.SetStateControls();

        public int GetNotificationCode() => Form.GetNotificationCode();

        public void SetDefaultState() => Form.SetDefaultState();

        public void PostEditControls() => Form.PostEditControls();

        /// <summary>The form's data manager; a page may hand another (part 107's page hands its own).</summary>
        public virtual IOptionsFormDataManager OptionsFormDataManager() => Form.DataManager;

        public bool TryApplyFormOptions() => Form.TryApplyFormOptions();
    }
}
