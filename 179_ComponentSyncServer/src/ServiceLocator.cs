using LibraryMigrator.Engine.Interfaces;
using Rt_EDMS;

namespace ComponentSync.Server;

/// <summary>
/// The services a synchronization document's view models share: the server's data (component
/// types, templates, folders, life cycles), the parameter value convertor and the dialogs.
/// </summary>
public class ServiceLocator
{
    public ServiceLocator(IServerDataProvider serverDataProvider, IParameterValueConvertorFactory parameterValueConvertorFactory, IDialogManager dialogManager)
    {
        ServerDataProvider = serverDataProvider;
        ParameterValueConvertorFactory = parameterValueConvertorFactory;
        DialogManager = dialogManager;
    }

    /// <summary>
    /// The plug-in's own: the component sync server data provider, the managed parameter value
    /// convertor (part 184) and the WPF dialogs.
    /// </summary>
    public static ServiceLocator CreateDefault() =>
        new ServiceLocator(new ComponentSyncServerDataProvider(), new Melnotro.Data.Dimensional.Edms.ParameterValueConverter(), new DialogManager());

    public IServerDataProvider ServerDataProvider { get; }

    public IParameterValueConvertorFactory ParameterValueConvertorFactory { get; }

    public IDialogManager DialogManager { get; }
}
