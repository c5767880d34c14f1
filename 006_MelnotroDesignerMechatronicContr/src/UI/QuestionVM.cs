using System;
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts.UI
{
    /// <summary>
    /// The view model of a yes/no question dialog: its caption, message and details, and the
    /// answer (null until given), which is handed to the question's action when given.
    /// </summary>
    public class QuestionVM : IAbstractVM
    {
        private bool? yesSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Caption { get; set; }

        public string Message { get; set; }

        public string Details { get; set; }

        public Action<bool> YesAction { get; set; }

        public bool? YesSelected
        {
            get => yesSelected;
            set
            {
                yesSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(YesSelected)));
                if (value.HasValue)
                {
                    YesAction?.Invoke(value.Value);
                }
            }
        }

        public bool ModalResultOK()
        {
            return YesSelected == true;
        }
    }
}
