using System.Threading.Tasks;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

namespace Melnotro.VariantManager.UI.ViewModels;

/// <summary>
/// The variant manager document's view: its content views (variants, groups), the current one, and
/// the commands the document's host commands reach through the command proxy
/// ("SaveVariantsToProject", and "SaveVariantsToFile" with the file name). Loading reads the
/// project's parameters, components and variants into the document, then each view, as one load
/// (the document is left unmodified unless the import changed data).
/// </summary>
public class MainViewModel : ViewModelBase, IMainViewModel
{
    public const string SaveVariantsToProjectCommand = "SaveVariantsToProject";
    public const string SaveVariantsToFileCommand = "SaveVariantsToFile";

    private readonly IVariantManagerRepository repository;
    private readonly IVariantManagerDocument document;
    private string currentUiTheme;
    private bool isLoaded;
    private IContentViewModel currentView;

    public MainViewModel(IEnumerable<IContentViewModel> views, ICommandProxyManager commandProxy,
        IVariantManagerRepository repository, IVariantManagerDocument document, IMessenger messenger) : base(messenger)
    {
        this.repository = repository;
        this.document = document;
        CommandProxy = commandProxy;
        Views = new ObservableCollectionEx<IContentViewModel>(views.OrderBy(view => view.Id));
        foreach (var view in Views)
        {
            view.MainViewModel = this;
        }

        currentView = Views.FirstOrDefault();
        CommandProxy.RegisterCommand(SaveVariantsToProjectCommand, new SimpleCommand(() => repository.SaveToProject(document)));
        CommandProxy.RegisterCommand(SaveVariantsToFileCommand, new RelayCommand<string>(fileName => repository.SaveToFile(document, fileName)));
    }

    public string CurrentUiTheme
    {
        get => currentUiTheme;
        set => Set(ref currentUiTheme, value);
    }

    public bool IsLoaded
    {
        get => isLoaded;
        set => Set(ref isLoaded, value);
    }

    public IContentViewModel CurrentView
    {
        get => currentView;
        set => Set(ref currentView, value);
    }

    public ObservableCollectionEx<IContentViewModel> Views { get; }

    public ICommandProxyManager CommandProxy { get; }

    /// <summary>Starts loading; IsLoaded turns true once the document and every view are loaded.</summary>
    public void LoadData()
    {
        IsLoaded = false;
        _ = LoadDataAsync();
    }

    public void UnloadData()
    {
        foreach (var view in Views)
        {
            view.UnloadData();
        }

        CommandProxy.UnRegisterCommand(SaveVariantsToProjectCommand);
        CommandProxy.UnRegisterCommand(SaveVariantsToFileCommand);
        IsLoaded = false;
    }

    private async Task LoadDataAsync()
    {
        repository.BeginLoading();
        try
        {
            await repository.LoadData(document);
            await repository.GetComponents(document);
            repository.ImportFromProject(document);
            foreach (var view in Views)
            {
                await view.LoadData();
            }
        }
        finally
        {
            repository.EndLoading();
        }

        IsLoaded = true;
    }
}
