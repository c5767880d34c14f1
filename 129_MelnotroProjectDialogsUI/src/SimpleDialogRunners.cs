using System.Collections.Generic;
using Autofac;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.DuplicatedProjectFilesDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenSolutionDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.ProjectExternalFilesDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.VcsMigrationConfirmDialog;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>Shows a dialog window on its view model through the main dialog service.</summary>
    public abstract class DialogRunnerBase
    {
        protected DialogRunnerBase(IContainer container)
        {
            Container = container;
        }

        protected IContainer Container { get; }

        protected bool Show(object viewModel)
        {
            var dialogService = Container.Resolve<IMainDialogService>();
            dialogService.Dialog = new DialogWindow { DataContext = viewModel };
            return dialogService.Show();
        }
    }

    /// <summary>Tells of the project files found more than once.</summary>
    public class DuplicatedProjectFilesRunner(IContainer container) : DialogRunnerBase(container)
    {
        public bool Run(IStrings duplicatedProjectFiles)
        {
            var files = new List<string>();
            for (var i = 0; i < (duplicatedProjectFiles?.GetCount() ?? 0); i++)
                files.Add(duplicatedProjectFiles.GetItem(i));
            var viewModel = Container.Resolve<DuplicatedProjectFilesDialogViewModel>();
            viewModel.Initialize(files);
            return Show(viewModel);
        }
    }

    /// <summary>Tells of a project's files kept outside its folder.</summary>
    public class ProjectExternalFilesDialogRunner(IContainer container) : DialogRunnerBase(container)
    {
        public bool Run(IExternalFiles files, bool showCancelButton)
        {
            var viewModel = Container.Resolve<ProjectExternalFilesDialogViewModel>();
            viewModel.Initialize(files);
            return Show(viewModel);
        }
    }

    /// <summary>Asks the user to confirm moving projects to version control.</summary>
    public class VcsMigrationConfirmDialogRunner(IContainer container) : DialogRunnerBase(container)
    {
        public bool Run(IVcsMigrationConfirmDialogParameters parameters) =>
            Show(Container.Resolve<VcsMigrationConfirmDialogViewModel>());
    }

    /// <summary>Shows the result of an operation.</summary>
    public class OperationResultDialogRunner(IContainer container) : DialogRunnerBase(container)
    {
        public bool Run(IOperationResultDialogParameters parameters) => Show(parameters);
    }

    /// <summary>Lets the user choose a solution to open; the one chosen is the result.</summary>
    public class OpenSolutionDialogRunner(IContainer container) : DialogRunnerBase(container)
    {
        public Rt_EDMS.IEDMS_Solution SelectedSolution { get; private set; }

        public bool Run()
        {
            var viewModel = Container.Resolve<OpenSolutionDialogViewModel>();
            var result = Show(viewModel);
            SelectedSolution = result ? viewModel.SelectedSolution as Rt_EDMS.IEDMS_Solution : null;
            return result;
        }
    }

    /// <summary>The window of the dialogs that have no window of their own (its content is bound to their view model).</summary>
    public class DialogWindow : Melnotro.Controls.Wpf.ExternallyOwnedWindow
    {
    }
}
