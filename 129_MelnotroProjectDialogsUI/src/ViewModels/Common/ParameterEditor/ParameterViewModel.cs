/*
 * One row of the parameter editor: name and value notify on change, IsTemplateParameter marks rows
 * from a template, and CanDelete, true by default, gates deletion.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor
{
    public class ParameterViewModel : NotifyPropertyChangedBase
    {
        private string name;
        private string val;

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }

        public string Value
        {
            get => val;
            set => Set(ref val, value);
        }

        public bool IsTemplateParameter { get; set; }

        public bool CanDelete { get; set; } = true;
    }
}
