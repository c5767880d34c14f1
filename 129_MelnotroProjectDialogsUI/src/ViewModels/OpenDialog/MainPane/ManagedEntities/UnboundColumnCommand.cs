using System;
using System.Linq;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>
    /// Gives the grid the values of its unbound columns, one per project parameter: the value of
    /// the parameter named as the column's field, of the project in that row (empty for a folder row
    /// or a project without the parameter).
    /// </summary>
    public class UnboundColumnCommand : ICommand
    {
        private readonly IManagedFolderViewModel<ProjectViewModel> pane;

        public UnboundColumnCommand(IManagedFolderViewModel<ProjectViewModel> pane)
        {
            this.pane = pane;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => parameter is GridColumnDataEventArgs;

        public void Execute(object parameter)
        {
            if (parameter is GridColumnDataEventArgs args && args.IsGetData)
            {
                var project = pane.ProjectAt(args.ListSourceRowIndex);
                args.Value = project?.Parameters.FirstOrDefault(p => p.Name == args.Column.FieldName)?.Value;
            }
        }
    }
}
