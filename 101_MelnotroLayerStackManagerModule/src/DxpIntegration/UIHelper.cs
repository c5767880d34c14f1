using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Composition;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module;

/// <summary>
/// The module's UI helpers: the container a document's editor or preview builds its views from, and
/// the host's option that hides the server actions it cannot run.
/// </summary>
internal static class UIHelper
{
    private const string OptionNameHideNonAvailableServerActions = "HideNonAvailableServerActions";

    private static bool? hideNonAvailableServerActions;

    /// <summary>
    /// Read once from the host's internal options; a missing client or option means false.
    /// </summary>
    public static bool HideNonAvailableServerActions
    {
        get
        {
            if (!hideNonAvailableServerActions.HasValue)
            {
                var internalOptions = DXP.GlobalVars.Client?.GetInternalOptions();
                hideNonAvailableServerActions = internalOptions != null &&
                                                internalOptions.OptionExists(OptionNameHideNonAvailableServerActions) &&
                                                internalOptions.ReadBoolean(OptionNameHideNonAvailableServerActions);
            }

            return hideNonAvailableServerActions.Value;
        }
    }

    /// <summary>
    /// A child of the document's container holding what its views need: undo, the UI service whose
    /// dialogs the given window owns, the interactive processes and the commands the module's
    /// command handlers reach through the view.
    /// </summary>
    public static IDIContainer CreateDocumentUIContainer(IStackupDocumentInternal document, WindowReference ownerWindow)
    {
        var container = document.GetDocumentContainer().CreateChildContainer();
        container.Configure(config =>
        {
            config.RegisterType<IUndoRedoManager, UndoRedoManager>(LifetimePolicy.Singleton);
            config.RegisterType<IUndoRecorder, UndoRecorder>(LifetimePolicy.Singleton);
            config.RegisterInstance<IUIService>(new UIService(container, ownerWindow, container.Resolve<IWindowFactory>()), LifetimePolicy.Singleton);
            config.RegisterInstance<IInteractiveProcessFactory>(new InteractiveProcessFactory(container), LifetimePolicy.Singleton);
            config.RegisterType<ICommandProxyManager, CommandProxyManager>(LifetimePolicy.Singleton);
        });
        return container;
    }
}
