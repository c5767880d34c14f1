/*
 * Edits the list of parameters used to group BOM components. Each row holds a parameter name and a
 * Checked flag, where Checked stands for the Category state and unchecked for Discarded.
 * AssignFrom loads the rows and the names offered for picking from a BOM. The add, delete and
 * reset-to-defaults commands change the rows in place, and ApplyTo writes them back.
 */
namespace Melnotro.ActiveBOM.Server.Dialogs
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using BOM;
    using BOM.Common.UI.Dialogs.Core;
    using DevExpress.Mvvm;
    using ViewModels;

    public class ComponentsParametersToDifferentianteDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Changed only through the commands and Assign, never replaced after construction.
        /// </summary>
        public ObservableCollection<GrouppingParameter> GrouppingParameters { get; private set; }

        public ObservableCollection<string> AvailableParameters { get; }

        public override string Title { get; } = "Component Grouping";

        public ComponentsParametersToDifferentianteDialogViewModel()
        {
            this.GrouppingParameters = new ObservableCollection<GrouppingParameter>();

            this.AddCommand = new DelegateCommand(this.AddParameter);
            this.SetDefaultsCommand = new DelegateCommand(this.SetDefaults);
            this.DeleteCommand = new DelegateCommand<GrouppingParameter>(this.DeleteItem);

            this.AvailableParameters = new ObservableCollection<string>();
        }

        public System.Windows.Input.ICommand AddCommand { get; }

        public System.Windows.Input.ICommand SetDefaultsCommand { get; }

        public ICommand<GrouppingParameter> DeleteCommand { get; }

        public GrouppingParameter SelectedItem { get; set; }

        /// <summary>
        /// A single row with an empty name blocks the dialog. This includes rows just made by
        /// AddCommand that were never filled in.
        /// </summary>
        protected override bool Validate(out string failReason)
        {
            failReason = null;

            if (!this.GrouppingParameters.All(p => p.IsValid))
            {
                failReason = "'Parameter Name' must not be empty.";
            }

            return failReason == null;
        }

        private void DeleteItem(GrouppingParameter item)
        {
            this.GrouppingParameters.Remove(item);
        }

        private void AddParameter()
        {
            // New rows start with an empty name and checked, meaning Category.
            this.GrouppingParameters.Add(new GrouppingParameter("", true));
        }

        public void AssignFrom(BillOfMaterials source)
        {
            this.AvailableParameters.Assign(source.Parameters.Select(p => p.Name));
            // Each (name, state) tuple becomes a row that is checked only when its state is
            // Category.
            this.GrouppingParameters.Assign(source.GroupParameters.Select(p => new GrouppingParameter(p.Item1, p.Item2 == BOM.Options.BomGroupParameterState.Category)));
        }

        public void ApplyTo(BillOfMaterials target)
        {
            // Rows without a name are dropped here as well. Checked rows map back to Category and
            // all others to Discarded, so any other state read in by AssignFrom is saved as
            // Discarded.
            target.GroupParameters = this.GrouppingParameters.Where(p => p.IsValid).Select(p => Tuple.Create(p.ParameterName, p.Checked ? BOM.Options.BomGroupParameterState.Category : BOM.Options.BomGroupParameterState.Discarded));
        }

        private void SetDefaults()
        {
            var settings = BOM.Options.GroupParametersOption.Default.Select(setting => new GrouppingParameter(setting.Item1, setting.Item2 == BOM.Options.BomGroupParameterState.Category));
            // Replaces all current rows, including ones the user edited, with
            // GroupParametersOption.Default.
            this.GrouppingParameters.Assign(settings);
        }

        public class GrouppingParameter
        {
            public string ParameterName { get; set; }

            public bool Checked { get; set; }

            public GrouppingParameter(string parameterName, bool @checked)
            {
                this.Checked = @checked;
                this.ParameterName = parameterName;
            }

            public bool IsValid => !string.IsNullOrEmpty(this.ParameterName);
        }
    }
}
