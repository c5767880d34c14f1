/*
 * Backs a name-entry dialog where OK closes with true and Cancel with false, and each change of
 * the result is reported through OnDialogResultSet. Input is checked by a registered property
 * validator, and OK is enabled only for non-empty input with no validation errors.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Wpf.Properties;

namespace Melnotro.VersionControl.Wpf.ViewModels
{
    public class InputNameViewModel : ValidatableNotifyPropertyChangedBase, IInputNameViewModel, IDialogViewModel
    {
        private bool? dialogResult;
        private string input;

        public event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;

        public ICommand OKCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string OkButton { get; set; }

        public string CancelButton { get; set; }

        public string Input
        {
            get => input;
            set => Set(ref input, value);
        }

        public bool? DialogResult
        {
            get => dialogResult;
            set
            {
                if (Set(ref dialogResult, value))
                {
                    OnDialogResultSet?.Invoke(this, new WpfServerDialogResultArgs(value));
                }
            }
        }

        public InputNameViewModel()
        {
            OKCommand = new RelayCommand<object>(x => OKCommandExecute(), o => !string.IsNullOrEmpty(Input) && !HasErrors);
            CancelCommand = new RelayCommand<object>(x => CancelCommandExecute());

            RegisterPropertyValidator(nameof(Input), ValidateInput);
        }

        private void OKCommandExecute()
        {
            DialogResult = true;
        }

        private void CancelCommandExecute()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Accepts letters and digits, including any Unicode ones, plus period, space, hyphen, hash
        /// and underscore; My-Proj_1 passes, while a/b returns the allowed-characters error. A null
        /// result means the input is valid.
        /// </summary>
        private string ValidateInput()
        {
            var allowedSpecialChars = new[] { '.', ' ', '-', '#', '_' };

            if (!input.All(c => allowedSpecialChars.Contains(c) || char.IsLetterOrDigit(c)))
            {
                return Resources.Error_InputNameAllowedChars;
            }

            return null;
        }
    }
}
