/*
 * Bundles the settings, services and commands shared by part-search view models into one immutable
 * object. The single constructor stores each argument unchanged in a get-only property, so a
 * context cannot be altered later and a change means building a new instance. No argument is
 * checked, so a null is stored and only surfaces where a consumer reads it.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.A365Exposure;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using DevExpress.Mvvm;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;

public class PartSearchInteractionContext
{
    public string TextToHighlight { get; }
    
    public IBusyIndicator BusyIndicator { get; }

    public DragDropManager DragDropManager { get; }
    
    public bool IsSupplierLinksSelectable { get; }
    
    public bool IsEmbeddedMode { get; }
    
    public IMessenger MvvmMessenger { get; }
    
    public ParameterGrouping ParameterGrouping { get; }
    
    public ICommand DownloadCommand { get; }
    
    /// <summary>
    /// The dictionary reference is kept as given, so entries its owner adds or removes after
    /// construction still show through this property.
    /// </summary>
    public IDictionary<OperationKind, ExportOperationViewModel> ExportOperations { get; }
    
    public IPartRequestCommandsProvider CommandFactory { get; }
    
    public Dispatcher Dispatcher { get; }
    
    public A365ExposureViewModel A365ExposureViewModel { get; }
    
    public IInternalOptions InternalOptions { get; }

    /// <summary>
    /// The two booleans are adjacent, so positional callers must keep isSupplierLinksSelectable
    /// before isEmbeddedMode or the flags silently swap.
    /// </summary>
    public PartSearchInteractionContext(string textToHighlight, IBusyIndicator busyIndicator, DragDropManager dragDropManager, bool isSupplierLinksSelectable, bool isEmbeddedMode, IMessenger mvvmMessenger, ParameterGrouping parameterGrouping, ICommand downloadCommand, IDictionary<OperationKind, ExportOperationViewModel> exportOperations, IPartRequestCommandsProvider commandFactory, Dispatcher dispatcher, A365ExposureViewModel a365ExposureViewModel, IInternalOptions internalOptions)
    {
        TextToHighlight = textToHighlight;
        BusyIndicator = busyIndicator;
        DragDropManager = dragDropManager;
        IsSupplierLinksSelectable = isSupplierLinksSelectable;
        IsEmbeddedMode = isEmbeddedMode;
        MvvmMessenger = mvvmMessenger;
        ParameterGrouping = parameterGrouping;
        DownloadCommand = downloadCommand;
        ExportOperations = exportOperations;
        CommandFactory = commandFactory;
        Dispatcher = dispatcher;
        A365ExposureViewModel = a365ExposureViewModel;
        InternalOptions = internalOptions;
    }
}
