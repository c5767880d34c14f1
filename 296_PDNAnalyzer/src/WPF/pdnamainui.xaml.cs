/*
 * Code-behind for the main analyzer control. It registers itself as the view of a MainViewModel
 * and routes double-clicks, preview mouse-downs and context-menu openings on the workspace to
 * commands and edit methods of mainViewModel.CurrentSimulator. Edits are dispatched on the runtime
 * type of the clicked element's DataContext, and a re-analysis runs only when an edit sets
 * SimulationLimitChanged. The context menu is rebuilt on every opening, so it lists the commands
 * that CanExecute accepts for the element under the mouse. Named parts of the data template
 * (canvas, result tabs, grid rows) are found by walking the visual tree under mainUI, which works
 * only once that template has been applied.
 */
using Melnotro.Graph;
using Melnotro.UI;
using PDNA.Common;
using PDNA.DataModel;
using PDNA.Services.DesignDataServices;
using PDNAnalyzer.Services;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using static PDNAnalyzer.WPF.ViewModel.ViewModelBase;
using Path = System.IO.Path;
using Point = System.Windows.Point;

namespace PDNAnalyzer.WPF
{
	public partial class PdnaMainUI : UserControl, IComponentConnector, IStyleConnector
    {
        public PdnaMainUI()
        {
            // InitializeComponent loads the XAML first, so a DataContext set there is already
            // visible when SetDataContext runs.
            InitializeComponent();
            SetDataContext();
        }

        private void SetDataContext()
        {
           // Handles a view model that is already present at construction. Later assignments are
           // caught by the DataContextChanged handler that is subscribed below.
           if (DataContext != null && DataContext is MainViewModel)
           {
               (DataContext as MainViewModel).SetView(this);

           }
           DataContextChanged += OnDataContextChanged;

        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Values that are not a MainViewModel, including null, become null through 'as' and
            // are ignored.
            var newViewModel = e.NewValue as MainViewModel;
            newViewModel?.SetView(this);
        }

        /// <summary>
        /// The if/else chain is order-sensitive. If one view-model type derives from another, the
        /// more specific test must come first or the base branch will take it. A NetworkViewModel
        /// only becomes the selected node. Unrecognized types do nothing, but the
        /// SimulationLimitChanged check at the end still runs.
        /// </summary>
        void EditViewModel(object dataContext)
        {
            // Reset back to default
            mainViewModel.CurrentSimulator.SimulationLimitChanged = false;

            if (dataContext is NetViewModel)
            {
                var item = (NetViewModel)dataContext;
                // Net edits go through the command so that its CanExecute guard applies. The other
                // element types call the editor methods directly.
                if (mainViewModel.CurrentSimulator.EditNetCommand.CanExecute(item))
                    mainViewModel.CurrentSimulator.EditNetCommand.Execute(item);
            }
            else if (dataContext is BatteryViewModel)
            {
                mainViewModel.CurrentSimulator.EditBattery((BatteryViewModel)dataContext);
            }
            else if (dataContext is CurrentLoadViewModel)
            {
                mainViewModel.CurrentSimulator.EditCurrentLoad((CurrentLoadViewModel)dataContext);
            }
            else if (dataContext is ResistorViewModel)
            {
                mainViewModel.CurrentSimulator.EditResistorLoad((ResistorViewModel)dataContext);
            }
            else if (dataContext is SeriesElementViewModel)
            {
                mainViewModel.CurrentSimulator.EditSeriesElement((SeriesElementViewModel)dataContext);
            }
            else if (dataContext is PassivesViewModel)
            {
                mainViewModel.CurrentSimulator.EditPassives((PassivesViewModel)dataContext);
            }
            else if (dataContext is LinearVRMViewModel)
            {
                mainViewModel.CurrentSimulator.EditLinearVRM((LinearVRMViewModel)dataContext);
            }
            else if (dataContext is SwitchedModeVRMViewModel)
            {
                mainViewModel.CurrentSimulator.EditSwitchedModeVRM((SwitchedModeVRMViewModel)dataContext);
            }
            else if (dataContext is SwitchedModeSenseVRMViewModel)
            {
                mainViewModel.CurrentSimulator.EditSwitchedModeSenseVRM((SwitchedModeSenseVRMViewModel)dataContext);
            }
            else if (dataContext is NetworkViewModel)
            {
                mainViewModel.SelectedNode = dataContext;
            }

            // Stack up Analyzing as need, if editted element need to re-analyze the target.
            // in order to speedup input, try to delay re-analyzing until all input is done.
            if (mainViewModel.CurrentSimulator.SimulationLimitChanged)
                mainViewModel.CurrentSimulator.ReanalyzeResult();
        }

        /// <summary>
        /// Ctrl plus double-click jumps to the network of a VRM. A plain double-click opens the
        /// element's editor.
        /// </summary>
        void ViewModelControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement originalSource = sender as FrameworkElement;
            if (originalSource != null && originalSource.DataContext != null)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // vrm is null for elements that are not VRMs, and the command's CanExecute
                    // decides whether a null parameter runs.
                    VRMViewModelBase vrm = originalSource.DataContext as VRMViewModelBase;

                    if(mainViewModel.CurrentSimulator.GotoNetworkByVRMCommand.CanExecute(vrm))
                        mainViewModel.CurrentSimulator.GotoNetworkByVRMCommand.Execute(vrm);
                }
                else
                {
                    EditViewModel(originalSource.DataContext);
                }

            }
            // The event is marked handled even when nothing ran, so the double-click does not
            // reach handlers further up the tree.
            e.Handled = true;
        }

        private void Workspace_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void ViewModelControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }


        /// <summary>
        /// The menu argument is used only when parentMenuItem is null. Otherwise the item is nested
        /// under the parent. The created item is returned in both cases.
        /// </summary>
        private MenuItem AddMenuItem(ContextMenu menu, String headerString, ICommand command, 
            MenuItem parentMenuItem = null, Object commandParameter = null)
        {
            MenuItem newMenuItem = new MenuItem();
            newMenuItem.Header = headerString;
            newMenuItem.CommandParameter = commandParameter;
            newMenuItem.Command = command;

            if (parentMenuItem != null)
            {
                parentMenuItem.Items.Add(newMenuItem);
            }
            else
            {
                menu.Items.Add(newMenuItem);
            }

            return newMenuItem;
        }

        /// <summary>
        /// Entries guarded by a CanExecute test are left out when they do not apply. The unguarded
        /// entries (New Network, net and device items, Delete, Settings) are always added and rely
        /// on the command's own enabled state. Separators split the menu into VRM actions,
        /// net/device/copy actions, and general actions.
        /// </summary>
        private void BuildContextMenu(ContextMenu menu, object dataContext)
        {
            // Clearing first lets the same ContextMenu instance be rebuilt on each opening without
            // piling up duplicate items.
            menu.Items.Clear();

            AddMenuItem(menu, "New Network", mainViewModel.CurrentSimulator.NewNetworkCommand);

            // Null when the click was not on a VRM. Every VRM-related query below receives that
            // possibly null parameter.
            VRMViewModelBase vrmViewModel = dataContext as VRMViewModelBase;



            if(mainViewModel.CurrentSimulator.GotoNetworkByVRMCommand.CanExecute(vrmViewModel))
            {
                AddMenuItem(menu, mainViewModel.CurrentSimulator.GotoNetworkByVRMCommandName,
                    mainViewModel.CurrentSimulator.GotoNetworkByVRMCommand, null, vrmViewModel);
            }


            if (mainViewModel.CurrentSimulator.AddVRMToNewNetworkCommand.CanExecute(vrmViewModel))
            {
                AddMenuItem(menu, "Add VRM To New Network",
                    mainViewModel.CurrentSimulator.AddVRMToNewNetworkCommand, null, vrmViewModel);
            }


            // Keeps the networks that this VRM can join. The query is deferred, so Count() and the
            // foreach below each evaluate CanExecute again on every network.
            var networkViewModels = mainViewModel.CurrentSimulator.Networks.Where(x => 
                mainViewModel.CurrentSimulator.AddVRMToExistingNetworkCommand.CanExecute(new Tuple<VRMViewModelBase, NetworkViewModel>(vrmViewModel, x)));
            if(networkViewModels != null && networkViewModels.Count() > 0)
            {
                // The submenu header has no command. Its children carry (VRM, network) tuples as
                // parameters, so one command can serve every target network.
                MenuItem parentMenu = new MenuItem();
                parentMenu.Header = "Add VRM To Existing Network";
                menu.Items.Add(parentMenu);

                foreach(var network in networkViewModels)
                {
                    AddMenuItem(menu, network.Name,
                        mainViewModel.CurrentSimulator.AddVRMToExistingNetworkCommand, parentMenu, new Tuple<VRMViewModelBase, NetworkViewModel>(vrmViewModel, network));
                }
            }

            
            menu.Items.Add(new Separator());

            // The 'as' casts give a null parameter for elements that are not nets, and the
            // commands decide how to treat it.
            AddMenuItem(menu, "Edit Net", mainViewModel.CurrentSimulator.EditNetCommand, null, dataContext as NetViewModel);
            AddMenuItem(menu, "Extend Net", mainViewModel.CurrentSimulator.ExtendNetCommand, null, dataContext as NetViewModel);
            // One AddDeviceCommand serves both entries. The string parameter selects whether a
            // source or a load is added.
            AddMenuItem(menu, "Add Source", mainViewModel.CurrentSimulator.AddDeviceCommand, null, "Source");
            AddMenuItem(menu, "Add Load", mainViewModel.CurrentSimulator.AddDeviceCommand, null, "Load");

            ElementViewModel elementViewModel = dataContext as ElementViewModel;

            // Components that can receive this element's load, ordered by designator with
            // DesignatorComparer. Like the network list, this sequence is deferred and is
            // evaluated again by Count() and by the loop.
            var copyLoadElements = mainViewModel.CurrentSimulator.Model.Components.
               Where(x => mainViewModel.CurrentSimulator.CopyLoadCommand.CanExecute(new Tuple<ElementViewModel, ComponentObject>(elementViewModel, x))).OrderBy(x => x.Designator, new DesignatorComparer());
            if (copyLoadElements != null && copyLoadElements.Count() > 0)
            {
                MenuItem parentMenu = new MenuItem();
                parentMenu.Header = "Copy Load To...";
                menu.Items.Add(parentMenu);

                foreach (var copyLoadElement in copyLoadElements)
                {
                    AddMenuItem(menu, copyLoadElement.Designator,
                        mainViewModel.CurrentSimulator.CopyLoadCommand, parentMenu, new Tuple<ElementViewModel, ComponentObject>(elementViewModel, copyLoadElement));
                }
            }

            menu.Items.Add(new Separator());

            AddMenuItem(menu, "Delete", mainViewModel.CurrentSimulator.DeleteSelectedElementCommand);
            AddMenuItem(menu, "Settings", mainViewModel.CurrentSimulator.ShowSettingsWindowCmd);

            // Reset is offered only when the click landed on empty space or on an item that does
            // not implement ISelectable.
            if(dataContext == null || !(dataContext is ISelectable))
                AddMenuItem(menu, "Reset", mainViewModel.CurrentSimulator.ResetCurrentNetworkCommand);
        }


        /// <summary>
        /// Only ScrollViewer senders that have a ContextMenu are handled. The menu is built from
        /// the DataContext of OriginalSource, the exact element under the pointer, not from the
        /// ScrollViewer's own context.
        /// </summary>
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (sender is ScrollViewer scrollViewer)
            {
                var menu = scrollViewer.ContextMenu;
                if (e.OriginalSource is FrameworkElement source && menu != null)
                {
                    BuildContextMenu(menu, source.DataContext);
                }
            }
        }

        private void NetControl_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {

        }

        /// <summary>
        /// Gives outside callers access to the view model instance that this control uses.
        /// </summary>
        public MainViewModel PdnaMainViewModel => mainViewModel;

        /// <summary>
        /// Depth-first, pre-order collection of every FrameworkElement under parent. Nodes that are
        /// not FrameworkElements are left out of the list but still searched. Each call walks the
        /// whole subtree.
        /// </summary>
        private List<FrameworkElement> AllChildren(DependencyObject parent)
        {
            var _List = new List<FrameworkElement>();
            for (var _Counter = 0; _Counter < VisualTreeHelper.GetChildrenCount(parent); _Counter++)
            {
                var _Child = VisualTreeHelper.GetChild(parent, _Counter);
                if (_Child is FrameworkElement)
                    _List.Add(_Child as FrameworkElement);

                _List.AddRange(AllChildren(_Child));
            }
            return _List;
        }


        public Canvas GetCanvas()
        {
            var mainContent = GetMainContent();
            // Returns the first PdnaCanvas in pre-order, or null when the main content is missing
            // or holds no canvas.
            return mainContent == null ? null : AllChildren(mainContent).FirstOrDefault(x => x is PdnaCanvas)  as Canvas;
        }


        /// <summary>
        /// Looks up the element named mainContent inside the template of the first ContentPresenter
        /// below mainUI. Returns null before that template exists.
        /// </summary>
        public ContentControl GetMainContent()
        {
            ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(mainUI);
            if (contentPresenter != null && contentPresenter.ContentTemplate != null)
            {
                ContentControl content = contentPresenter.ContentTemplate.FindName("mainContent", contentPresenter) as ContentControl;
                return content;
            }
            return null;
        }

        /// <summary>
        /// This accessor and the row and grid accessors below expect the template to be applied
        /// already. They do not null-check the presenter or its ContentTemplate, so an early read
        /// throws.
        /// </summary>
        public TabControl ResultTabs
        {
            get
            {
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(mainUI);
                return contentPresenter.ContentTemplate.FindName("ResultTabs", contentPresenter) as TabControl;
            }
        }

        public RowDefinition GetVisualRow
        {
            get
            {
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(mainUI);
                return contentPresenter.ContentTemplate.FindName("VisualRow", contentPresenter) as RowDefinition;
            }
        }

        public RowDefinition GetCanvasRow
        {
            get
            {
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(mainUI);
                return contentPresenter.ContentTemplate.FindName("CanvasRow", contentPresenter) as RowDefinition;
            }
        }

        public Grid GetMainGrid
        {
            get
            {
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(mainUI);
                return contentPresenter.ContentTemplate.FindName("TemplateGrid", contentPresenter) as Grid;
            }
        }

        /// <summary>
        /// Depth-first search for the first descendant of type childItem. Each child is tested
        /// before its own subtree, and obj itself is never tested. Returns null when there is no
        /// match.
        /// </summary>
        childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }

            return null;
        }

        /// <summary>
        /// A preview (tunnelling) handler, so it runs before the clicked element's own handlers.
        /// Every click first clears all selections. A click on a ViewModelBase context makes it the
        /// current element and toggles its selection if it is ISelectable. Any other click clears
        /// CurrentElement.
        /// </summary>
        private void MainContent_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement elementViewModel = e.OriginalSource as FrameworkElement;

            mainViewModel.CurrentSimulator.ClearSelections();

            if (elementViewModel != null && elementViewModel.DataContext != null && elementViewModel.DataContext is ViewModelBase)
            {

                mainViewModel.CurrentSimulator.CurrentNetworkViewModel.CurrentElement = (ViewModelBase)elementViewModel.DataContext;
                if (elementViewModel != null && elementViewModel.DataContext != null && elementViewModel.DataContext is ISelectable)
                {
                    ((ISelectable)elementViewModel.DataContext).Selected = !((ISelectable)elementViewModel.DataContext).Selected;
                }
            }
            else
            {
                mainViewModel.CurrentSimulator.CurrentNetworkViewModel.CurrentElement = null;
            }
        }

        /// <summary>
        /// Reacts only when the selected row is a string-keyed pair whose value is a
        /// ViolationTooltipItem, and zooms to that violation. Any other double-click is ignored.
        /// </summary>
        private void DataGridRow_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid != null)
            {
                var selectedItem = dataGrid.SelectedItem;
                if (selectedItem != null && selectedItem is KeyValuePair<string, object>)
                {
                    var item = (KeyValuePair<string, object>)selectedItem;
                    if (item.Value is ViolationTooltipItem)
                    {
                        ((ViolationTooltipItem)item.Value).ZoomToViolation();
                    }
                }
            }
        }

        /// <summary>
        /// Adds no behavior of its own. Key presses reach the base handling unchanged.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
    }
}
