/*
 * Holds the status of one setup indicator: its name, an OK flag, whether a result exists, whether
 * the pass criteria were met, and an extra message. Each setter raises change notification through
 * SetProperty. Reset returns the flags and the message to their cleared state.
 */
using PDNA.Services;
using PDNAnalyzer.WPF.Dialogs;

namespace PDNAnalyzer.WPF.ViewModel
{
    public class SetupIndicatorViewModel : ViewModelBase
    {
        private bool isOK = false;
        private bool resultExisted = false;
        private bool passCriteria = false;
        private string name;
        private string extraMessage;

        public bool IsOK
        {
            get => isOK;
            set => SetProperty(ref isOK, value, nameof(IsOK));
        }

        /// <summary>
        /// The public name PassedCriteria is backed by the field passCriteria.
        /// </summary>
        public bool PassedCriteria
        {
            get => passCriteria;
            set => SetProperty(ref passCriteria, value, nameof(PassedCriteria));
        }

        public bool ResultExisted
        {
            get => resultExisted;
            set => SetProperty(ref resultExisted, value, nameof(ResultExisted));
        }

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value, nameof(Name));
        }

        public string ExtraMessage
        {
            get => extraMessage;
            set => SetProperty(ref extraMessage, value, nameof(ExtraMessage));
        }

        /// <summary>
        /// Reset leaves Name unchanged and sets ExtraMessage to an empty string rather than back to
        /// its initial null.
        /// </summary>
        public void Reset()
        {
            IsOK           = false;
            ExtraMessage   = "";
            ResultExisted  = false;
            PassedCriteria = false;
        }
    }
}
