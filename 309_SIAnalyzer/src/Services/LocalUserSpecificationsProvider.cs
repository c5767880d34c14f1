using System.Windows.Threading;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DataModel.Objects;

namespace SIAnalyzer.Services;

/// <summary>
/// The user's own specifications (no file of this part held it; written from its callers), kept in
/// a JSON file of the user's application data (Specifications/UserSpecifications.json). A change of
/// the file, by this or another session, is told on the UI dispatcher.
/// </summary>
internal class LocalUserSpecificationsProvider : IUserSpecificationsProvider
{
    private readonly IDispatcherService dispatcherService;
    private readonly string folder = Path.Combine(DXP.IClientHelper.GetClientAPI(DxpHelper.Client).SpecialFolder_MelnotroApplicationData(), "Specifications");
    private readonly FileSystemWatcher watcher;

    public LocalUserSpecificationsProvider(IDispatcherService dispatcherService)
    {
        this.dispatcherService = dispatcherService;
        Directory.CreateDirectory(folder);
        watcher = new FileSystemWatcher(folder, FileName) { NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName };
        watcher.Changed += OnFileChanged;
        watcher.Created += OnFileChanged;
        watcher.Deleted += OnFileChanged;
        watcher.EnableRaisingEvents = true;
    }

    private const string FileName = "UserSpecifications.json";

    private string FilePath => Path.Combine(folder, FileName);

    public event EventHandler UserSpecificationsChanged;

    public void SaveUserSpecifications(ISimSpecificationDataModel[] specifications)
    {
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(specifications, Formatting.Indented));
    }

    public IEnumerable<ISimSpecificationDataModel> ReadUserSpecifications()
    {
        return File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<List<SimSpecificationDataModel>>(File.ReadAllText(FilePath)) ?? []
            : [];
    }

    public void Dispose()
    {
        watcher.EnableRaisingEvents = false;
        watcher.Dispose();
    }

    private void OnFileChanged(object sender, FileSystemEventArgs e)
    {
        dispatcherService.Run(() => UserSpecificationsChanged?.Invoke(this, EventArgs.Empty), DispatcherPriority.Normal);
    }
}
