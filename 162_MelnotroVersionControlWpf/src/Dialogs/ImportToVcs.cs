/*
 * A dialog for importing a project into a vault. Every property and method passes straight to the
 * view model, so all state lives there and the dialog only sets the title, help topic and size.
 * Callers prepare it through the setters and the Set methods, and read the chosen path and vault
 * back afterwards.
 */
namespace Melnotro.VersionControl.Wpf.Dialogs;

public class ImportToVcs : WpfServerDialog, IImportToVcsDialog
{
    private readonly IImportToVcsViewModel viewModel;

    public string? ProjectName
    {
        get => viewModel.ProjectName;
        set => viewModel.ProjectName = value;
    }

    public string? ProjectFullPath
    {
        get => viewModel.ProjectFullPath;
        set => viewModel.ProjectFullPath = value;
    }

    public bool IsProjectSimpleSync
    {
        get => viewModel.IsProjectSimpleSync;
        set => viewModel.IsProjectSimpleSync = value;
    }

    /// <summary>
    /// Read-only here; the dialog sets a repository only through SetSelectedRepository.
    /// </summary>
    public RepositoryInfo SelectedDesignVault => viewModel.SelectedDesignVault;

    public bool AllowChangeVault
    {
        get => viewModel.AllowChangeVault;
        set => viewModel.AllowChangeVault = value;
    }

    public ImportToVcs(IImportToVcsView view, IImportToVcsViewModel viewModel) : base(view as System.Windows.Controls.UserControl, viewModel)
    {
        this.viewModel = viewModel;
        this.Title = Properties.Resources.ImportToVcsFormTitle;
        HelpName = "ImportForm";
    }

    public string? GetSelectedPath()
    {
        return viewModel.GetSelectedPath();
    }

    /// <summary>
    /// The path and the new-folder flag are passed on unchanged; the view model decides what
    /// createNewFolder does.
    /// </summary>
    public void SetSelectedPath(string path, bool createNewFolder)
    {
        viewModel.SetSelectedPath(path, createNewFolder);
    }

    public void SetSelectedRepository(RepositoryInfo repository)
    {
        viewModel.SetSelectedRepository(repository);
    }
    
    /// <summary>
    /// Passed straight to the view model; this class does not touch the file system itself.
    /// </summary>
    public void CreateProjectFolder()
    {
        viewModel.CreateProjectFolder();
    }

    /// <summary>
    /// Both filter flags go to the view model unchanged, to limit which vaults can be chosen.
    /// </summary>
    public void SetDesignVaultFilter(bool allowInternals, bool allowAutoExternals)
    {
        viewModel.SetDesignVaultFilter(allowInternals, allowAutoExternals);
    }

    /// <summary>
    /// Opens at 500x500 and cannot be shrunk below 392x400.
    /// </summary>
    protected override void SetSize()
    {
        this.Size = new System.Windows.Size(500d, 500d);
        this.MinimumSize = new System.Windows.Size(392d, 400d);
    }
}
