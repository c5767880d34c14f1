/*
 * Edits a list of name/value parameters. Commands add an empty row or delete the selected one, and
 * IsExpandParameters is the flag CloneDialogViewModel watches to resize its window.
 * UpdateTemplateParameters swaps in a template's parameters while keeping the rows the user added.
 */
using System.Collections;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog;
using DevExpress.Xpf.Core.DragDrop.Native;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor
{
    public class ParameterEditorViewModel : NotifyPropertyChangedBase
    {
        private bool isExpandParameters;

        public ParameterEditorViewModel()
        {
            AddParameterCommand = new SimpleCommand(AddParameter);
            DeleteParameterCommand = new SimpleCommand(DeleteParameter, CanDeleteParameter);
            Parameters = new ObservableCollectionEx<ParameterViewModel>();
        }

        public bool IsExpandParameters
        {
            get => isExpandParameters;
            set => Set(ref isExpandParameters, value);
        }

        public ObservableCollectionEx<ParameterViewModel> Parameters { get; }

        /// <summary>
        /// Plain property that raises no change notification.
        /// </summary>
        public ParameterViewModel SelectedParameter { get; set; }

        public ICommand AddParameterCommand { get; }

        public ICommand DeleteParameterCommand { get; }

        private void AddParameter()
        {
            var param = new ParameterViewModel();
            Parameters.Add(param);
        }

        public void UpdateTemplateParameters(ProjectTemplateViewModel template)
        {
            using (Parameters.DeclareSuppressChangeEventsBlock())
            {
                // Template rows are first copied to a list so that removing them does not alter
                // the sequence being enumerated. The template's parameters then go in from index
                // 0, so [T1, U1, T2] ends with the new template rows ahead of U1.
                Parameters.Where(parameter => parameter.IsTemplateParameter).ToList().ForEach(parameter => Parameters.Remove(parameter));
                ((IList)Parameters).InsertMultiple(template.TemplateParameters, 0);
            }
        }

        /// <summary>
        /// False with no selection, and rows allow deletion unless CanDelete was cleared.
        /// </summary>
        private bool CanDeleteParameter() => SelectedParameter?.CanDelete == true;

        private void DeleteParameter()
        {
            using (Parameters.DeclareSuppressChangeEventsBlock())
            {
                Parameters.Remove(SelectedParameter);
            }
        }
    }
}
