using System;
using System.Linq;
using System.Threading.Tasks;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.Interfaces;
using Melnotro.Controls.Wpf;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration;

/// <summary>
/// The advanced migrator document's view model: the source libraries (browse stage) and the
/// preview of what they migrate to; libraries added are loaded and analysed by the engine, then
/// both are reloaded. The migrator's configuration is exported to and imported from a file the
/// user chooses.
/// </summary>
public class AdvancedMigrationViewModel : NotifyPropertyChangedBase, IDisposable
{
    private const string ConfigurationFileFilter = "Library Importer configuration (*.json)|*.json";

    private readonly ILibraryMigratorService migratorService;

    public AdvancedMigrationViewModel(ILibraryMigratorService migratorService, IMigrationStage_BrowseViewModel browse, IMigrationPreviewViewModel preview)
    {
        this.migratorService = migratorService;
        Browse = browse;
        Preview = preview;
        Browse.SelectionChanged += OnSelectionChanged;
        Browse.LibrariesAddRequest += OnLibrariesAddRequest;
        Browse.LibrariesChanged += OnLibrariesChanged;
        Browse.ConfigurationImported += OnLibrariesChanged;
    }

    public event EventHandler LibrarySelectionChanged;

    public event EventHandler DataRefreshed;

    public IMigrationStage_BrowseViewModel Browse { get; }

    public IMigrationPreviewViewModel Preview { get; }

    public bool CanExportConfiguration => migratorService.CanExportConfiguration;

    public bool CanImportConfiguration => migratorService.CanImportConfiguration;

    public ILibraryMigratorEntity[] GetSelectedLibraries()
    {
        return Browse.GetSelectedLibraries().Cast<ILibraryMigratorEntity>().ToArray();
    }

    public void AddLibraries(string[] libraryPathes)
    {
        _ = AddLibrariesAsync(libraryPathes);
    }

    /// <summary>
    /// Loads the libraries not loaded yet, analyses them, and shows the result.
    /// </summary>
    public async Task AddLibrariesAsync(string[] libraryPathes)
    {
        var added = (libraryPathes ?? new string[0]).SelectMany(i => migratorService.AddLibrary(i) ?? new System.Collections.Generic.List<ILibrary>()).ToList();
        if (added.Any())
        {
            await migratorService.ProcessLibrariesAsync(added);
        }
        OnLibrariesChanged(this, EventArgs.Empty);
    }

    public void ExportConfiguration()
    {
        using var dialog = new System.Windows.Forms.SaveFileDialog { Filter = ConfigurationFileFilter, RestoreDirectory = true };
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            migratorService.ExportConfiguration(dialog.FileName);
        }
    }

    public void ImportConfiguration()
    {
        using var dialog = new System.Windows.Forms.OpenFileDialog { Filter = ConfigurationFileFilter, RestoreDirectory = true };
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            migratorService.ImportConfiguration(dialog.FileName);
            OnLibrariesChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The engine is made ready (the server's lists read) when the view first shows.
    /// </summary>
    public async void OnViewLoaded()
    {
        if (await migratorService.InitializeLibraryMigratorAsync(null))
        {
            Browse.Reload();
        }
    }

    public void Dispose()
    {
        Browse.SelectionChanged -= OnSelectionChanged;
        Browse.LibrariesAddRequest -= OnLibrariesAddRequest;
        Browse.LibrariesChanged -= OnLibrariesChanged;
        Browse.ConfigurationImported -= OnLibrariesChanged;
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
        LibrarySelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnLibrariesAddRequest(object sender, LibrariesAddRequestEventArgs e)
    {
        AddLibraries(e.LibraryPathes);
    }

    private void OnLibrariesChanged(object sender, EventArgs e)
    {
        Browse.Reload();
        Preview.Reload();
        DataRefreshed?.Invoke(this, EventArgs.Empty);
    }
}
