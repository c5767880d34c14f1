/*
 * Backs one printed page in the print preview dialog. It mirrors the page model's name, display
 * options, pad font size and ordered layer list, and writes each accepted change into the Page
 * model and, by the page's current index, into the PCB print preview repository. Display setters
 * and layer additions, removals and moves send a PreviewSettingsChangedNotificationMessage through
 * the factory's messenger so the preview can refresh. The layer picker tree is built on the first
 * read of LayerCollections, and until then the five category properties stay null. SelectedLayers
 * holds one view model per entry of Model.Layers at the same position, and reordering keeps both
 * lists and the repository in step.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Validation;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Interfaces;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Helpers;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Pcb.Common.Helpers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers
{
    /// <summary>
    /// 页面视图模型类
    /// </summary>
    public class PageViewModel : ValidationViewModelBase, ILayerManager
    {
        /// <summary>
        /// Services supplied by the constructor: factory provides the messenger for preview
        /// notifications, pageIndexInfo resolves this page's current position, and pcbRepository
        /// receives every change keyed by that position.
        /// </summary>
        readonly IPrintPreviewViewModelFactory factory;
        readonly IPageIndexInfo pageIndexInfo;
        readonly IPCBPrintPreviewRepository pcbRepository;

        /// <summary>
        /// Backing fields for the command properties below; each command is created on first read
        /// and the same instance is returned after that.
        /// </summary>
        ICommand startEditingNameCommand;
        ICommand endEditingNameCommand;
        ICommand showSearchCommand;
        ICommand hideSearchCommand;
        ICommand showLayerParametersCommand;
        ICommand activateLayerCommand;
        ICommand moveLayerUpCommand;
        ICommand moveLayerDownCommand;
        ICommand layerHotKeyCommand;

        /// <summary>
        /// Local copies of the page model's values, filled by Initialize without going through the
        /// setters.
        /// </summary>
        string name;
        bool showSurfaceMount;
        bool showThroughHole;
        bool showHoles;
        bool showDesignViews;
        bool mirrorLayers;
        bool showPadNumbers;
        bool showPadNets;
        bool substituteFonts;
        /// <summary>
        /// Text form of the pad font size, kept as a string so that input which fails validation
        /// can stay in the field without reaching the model.
        /// </summary>
        string padFontSize;
        bool isEditMode;
        /// <summary>
        /// Starts true, so a new page view model begins in selection mode.
        /// </summary>
        bool isSelectionMode = true;
        string searchLayerText;
        bool isSearchActive;
        int allLayersCount;
        object selectedItem;

        /// <summary>
        /// The setters of the two properties using these flags keep at most one of them true.
        /// </summary>
        bool isDisplaySettingsShown;
        bool isLayerSettingsShown;

        /// <summary>
        /// Null until LayerCollections is first read; UpdateSameModels checks it to tell whether
        /// the category adapters exist yet.
        /// </summary>
        List<ILayerCollectionTreeItem> layerCollections;
        PageLayerViewModel selectedLayer;
        /// <summary>
        /// Maps a key to a function that finds the tree item to select; the functions read the
        /// category properties when the key is pressed, not when they are registered.
        /// </summary>
        Dictionary<Key, Func<object>> layersAndColorsActionMap;

        /// <summary>
        /// Page model that all setters write through to; nearly every member reads it, so it has to
        /// be assigned before anything else is used.
        /// </summary>
        public Page Model { get; set; }
        /// <summary>
        /// 获取是否可以更改层列表
        /// </summary>
        public bool CanUserChangeLayersList
        {
            // True only when every layer is Named or LayerSet; a null or empty layer list also
            // yields true, while any other layer type, such as IteratedLayer, makes the list
            // unchangeable.
            get
            {
                IList<PageLayer> list = Model.Layers;
                if (list == null)
                    return true;

                return !list.Any(layer => layer.LayerType != PageLayerType.Named && layer.LayerType != PageLayerType.LayerSet);
            }
        }
        /// <summary>
        /// 获取是否是所有层的页面
        /// </summary>
        public bool IsAllLayersPage
        {
            // A single IteratedLayer entry is enough to mark this as the all-layers page; a null
            // list counts as not.
            get
            {
                IList<PageLayer> list = Model.Layers;
                if (list == null)
                    return false;

                return list.Any(layer => layer.LayerType == PageLayerType.IteratedLayer);
            }
        }
        /// <summary>
        /// 获取是否是钻孔层页面
        /// </summary>
        public bool IsDrillLayersPage
        {
            // Any LayerSet entry marks a drill page; CanUserChangeLayersList still returns true
            // for a page made only of LayerSet entries.
            get
            {
                IList<PageLayer> list = Model.Layers;
                if (list == null)
                    return false;

                return list.Any(layer => layer.LayerType == PageLayerType.LayerSet);
            }
        }
        /// <summary>
        /// 获取显示设置状态
        /// </summary>
        public string DisplaySettingsState
        {
            // Asks the repository on every read whether the model matches the default settings;
            // each display setter raises a change for this property so bindings read it again.
            get
            {
                if (!pcbRepository.IsDefaultPageSettings(Model))
                    return Resource.PrintPreviewDialog_Pages_CustomSettings;

                return Resource.PrintPreviewDialog_Pages_DefaultSettings;
            }
        }
        /// <summary>
        /// 获取已选择层的状态
        /// </summary>
        public string SelectedLayersState
        {
            // SelectedLayersCount and AllLayersCount are passed to the resource pattern as its
            // first and second arguments, in that order.
            get { return String.Format(Resource.PrintPreviewDialog_LayersTotal_Pattern, SelectedLayersCount, AllLayersCount); }
        }
        /// <summary>
        /// 获取页面索引
        /// </summary>
        public int PageIndex
        {
            // Looked up on every read rather than stored; the setters treat a result of -1 as a
            // page that has no position and skip the repository for it.
            get { return pageIndexInfo.GetIndex(this); }
        }
        /// <summary>
        /// 获取或设置所有层的数量
        /// </summary>
        public int AllLayersCount
        {
            // Initialize sets this from the board's layer and class counts; the setter raises a
            // change notification through Set.
            get { return allLayersCount; }
            set { Set(ref allLayersCount, value); }
        }
        /// <summary>
        /// 获取或设置是否显示显示设置
        /// </summary>
        public bool IsDisplaySettingsShown
        {
            get { return isDisplaySettingsShown; }
            // Showing the display settings hides the layer settings, while hiding them leaves the
            // other flag alone. The nested setter only recurses when its value is true, so setting
            // true here and false there stops after one step.
            set
            {
                Set(ref isDisplaySettingsShown, value);

                if (value)
                {
                    IsLayerSettingsShown = false;
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示层设置
        /// </summary>
        public bool IsLayerSettingsShown
        {
            get { return isLayerSettingsShown; }
            // Counterpart of IsDisplaySettingsShown: showing the layer settings hides the display
            // settings.
            set
            {
                Set(ref isLayerSettingsShown, value);

                if (value)
                {
                    IsDisplaySettingsShown = false;
                }
            }
        }
        /// <summary>
        /// 获取已选择的层数
        /// </summary>
        public int SelectedLayersCount
        {
            // Counts Model.Layers directly rather than SelectedLayers.
            get { return Model.Layers.Count; }
        }

        /// <summary>
        /// 获取或设置页面名称
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Only a real change reaches the model and, when the page has a position, the
                // repository rename; renaming sends no preview message and does not raise
                // DisplaySettingsState.
                if (Set(ref name, value))
                {
                    Model.Name = name;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.RenamePage(index, name);
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示表面贴装
        /// </summary>
        public bool ShowSurfaceMount
        {
            get
            {
                return showSurfaceMount;
            }
            set
            {
                // Pattern shared by the display options: on a real change, update the model, push
                // to the repository when the index is not -1, notify the preview through the
                // messenger, then raise DisplaySettingsState because the page may now differ from
                // the defaults. The model update and the message happen even when the index is -1.
                if (Set(ref showSurfaceMount, value))
                {
                    Model.ShowSurfaceMount = showSurfaceMount;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetShowSurfaceMount(index, showSurfaceMount);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示通孔
        /// </summary>
        public bool ShowThroughHole
        {
            get
            {
                return showThroughHole;
            }
            set
            {
                // Same write-through pattern as ShowSurfaceMount, targeting the through-hole
                // setting.
                if (Set(ref showThroughHole, value))
                {
                    Model.ShowThroughHole = showThroughHole;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetShowThroughHole(index, showThroughHole);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示孔
        /// </summary>
        public bool ShowHoles
        {
            get
            {
                return showHoles;
            }
            set
            {
                // Same write-through pattern; the repository call is skipped for a page without an
                // index.
                if (Set(ref showHoles, value))
                {
                    Model.ShowHoles = showHoles;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetShowHoles(index, showHoles);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示设计视图
        /// </summary>
        public bool ShowDesignViews
        {
            get
            {
                return showDesignViews;
            }
            set
            {
                // Same write-through pattern as the other display options, with the repository
                // call for design views.
                if (Set(ref showDesignViews, value))
                {
                    Model.ShowDesignViews = showDesignViews;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetShowDesignViews(index, showDesignViews);
                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否镜像层
        /// </summary>
        public bool MirrorLayers
        {
            get
            {
                return mirrorLayers;
            }
            set
            {
                // Same write-through pattern; the preview message follows so mirroring is
                // reflected in the preview.
                if (Set(ref mirrorLayers, value))
                {
                    Model.MirrorLayers = mirrorLayers;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetMirrorLayers(index, mirrorLayers);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示焊盘编号
        /// </summary>
        public bool ShowPadNumbers
        {
            get
            {
                return showPadNumbers;
            }
            set
            {
                // Same write-through pattern as ShowSurfaceMount, for pad numbers.
                if (Set(ref showPadNumbers, value))
                {
                    Model.ShowPadNumbers = showPadNumbers;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetShowPadNumbers(index, showPadNumbers);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示焊盘数据
        /// </summary>
        public bool ShowPadNets
        {
            get
            {
                return showPadNets;
            }
            set
            {
                // Same write-through pattern as ShowSurfaceMount, for pad nets.
                if (Set(ref showPadNets, value))
                {
                    Model.ShowPadNets = showPadNets;
                    var index = pageIndexInfo.GetIndex(this);

                    if (index != -1)
                        pcbRepository.SetShowPadNets(index, showPadNets);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
        /// <summary>
        /// 获取或设置是否替换字体
        /// </summary>
        public bool SubstituteFonts
        {
            get
            {
                return substituteFonts;
            }
            set
            {
                // Same write-through pattern; the repository call below passes the property rather
                // than the field, and both hold the same value once Set has stored it.
                if (Set(ref substituteFonts, value))
                {
                    Model.SubstituteFonts = substituteFonts;
                    var index = pageIndexInfo.GetIndex(this);
                    if (index != -1)
                        pcbRepository.SetSubstituteFonts(index, SubstituteFonts);

                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }

        /// <summary>
        /// 获取页码
        /// </summary>
        public int PageNumber
        {
            // One-based number for display: index 0 shows as 1, and a page with no position (index
            // -1) shows as 0.
            get { return pageIndexInfo.GetIndex(this) + 1; }
        }

        /// <summary>
        /// 获取开始编辑名称命令
        /// </summary>
        public ICommand StartEditingNameCommand
        {
            get
            {
                return startEditingNameCommand ?? (startEditingNameCommand = new SimpleCommand(OnStartEditingNameCommand));
            }
        }
        /// <summary>
        /// 获取结束编辑名称命令
        /// </summary>
        public ICommand EndEditingNameCommand
        {
            get
            {
                return endEditingNameCommand ?? (endEditingNameCommand = new SimpleCommand(OnEndEditingNameCommand));
            }
        }
        /// <summary>
        /// 获取显示搜索命令
        /// </summary>
        public ICommand ShowSearchCommand
        {
            get
            {
                return showSearchCommand ?? (showSearchCommand = new SimpleCommand(OnShowSearchCommand));
            }
        }
        /// <summary>
        /// 获取隐藏搜索命令
        /// </summary>
        public ICommand HideSearchCommand
        {
            get
            {
                return hideSearchCommand ?? (hideSearchCommand = new SimpleCommand(OnHideSearchCommand));
            }
        }
        /// <summary>
        /// 获取显示图层参数命令
        /// </summary>
        public ICommand ShowLayerParametersCommand
        {
            get
            {
                return showLayerParametersCommand ?? (showLayerParametersCommand = new SimpleCommand(ShowLayerParameters));
            }
        }
        /// <summary>
        /// 获取激活图层命令
        /// </summary>
        public ICommand ActivateLayerCommand
        {
            get
            {
                return activateLayerCommand ?? (activateLayerCommand = new SimpleCommand(ActivateLayer));
            }
        }
        /// <summary>
        /// 获取上移图层命令
        /// </summary>
        public ICommand MoveLayerUpCommand
        {
            get
            {
                // CanMoveLayerUp controls whether the command is enabled; MoveLayerUp still
                // repeats its own index check.
                return moveLayerUpCommand ?? (moveLayerUpCommand = new SimpleCommand(MoveLayerUp, CanMoveLayerUp));
            }
        }
        /// <summary>
        /// 获取下移图层命令
        /// </summary>
        public ICommand MoveLayerDownCommand
        {
            get
            {
                return moveLayerDownCommand ?? (moveLayerDownCommand = new SimpleCommand(MoveLayerDown, CanMoveLayerDown));
            }
        }
        /// <summary>
        /// 获取图层热键命令
        /// </summary>
        public ICommand LayerHotKeyCommand
        {
            get
            {
                // Unlike the parameterless commands, this one receives the KeyEventArgs of the key
                // press so ProcessLayersKeyEvents can read the key and mark it handled.
                return layerHotKeyCommand ?? (layerHotKeyCommand = new RelayCommand<KeyEventArgs>(ProcessLayersKeyEvents));
            }
        }

        /// <summary>
        /// 初始化 PageViewModel 类的新实例
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="pageIndexInfo">页面索引信息</param>
        /// <param name="repository">pcb打印预览仓库</param>
        /// <param name="factory">打印预览视图模型工厂</param>
        public PageViewModel(Page page, IPageIndexInfo pageIndexInfo, IPCBPrintPreviewRepository repository, IPrintPreviewViewModelFactory factory)
        {
            // The key map is filled before Initialize runs; its functions only read the category
            // properties later, so LayerCollections does not need to exist yet. Initialize needs
            // Model to be assigned first, because it copies every value from it.
            this.pageIndexInfo = pageIndexInfo;
            this.factory = factory;
            pcbRepository = repository;
            Model = page;
            layersAndColorsActionMap = new Dictionary<Key, Func<object>>();
            RegisterLayersAndColorsActions(layersAndColorsActionMap);
            Initialize();
        }

        /// <summary>
        /// 获取所选层集合
        /// </summary>
        public ObservableCollectionEx<PageLayerViewModel> SelectedLayers { get; private set; }
        /// <summary>
        /// 获取层集合
        /// </summary>
        public List<ILayerCollectionTreeItem> LayerCollections
        {
            get
            {
                // Built once on first read; later reads return the same list, so the tree reflects
                // the repository's layers as they were at that moment.
                if (layerCollections == null)
                {
                    layerCollections = new List<ILayerCollectionTreeItem>();
                    // ToList makes a mutable copy that RemoveMechLayerIfInPair can prune, so a
                    // mechanical layer that already appears in a component pair is not listed
                    // again.
                    var mechanicalLayers = pcbRepository.GetMechanicalLayers(Model).ToList();
                    var pairLayers = pcbRepository.GetLayerPairs(Model);
                    RemoveMechLayerIfInPair(pairLayers, mechanicalLayers);

                    // Signal and plane layers are numbered 1, 2, 3 by position, which lines up
                    // with the D1 to D9 hot keys; every other category passes -1.
                    SignalLayers = new LayerCollectionTreeAdapter(Resource.PrintPreviewDialog_Layers_SignalAndPlaneLayers, "S",
                        pcbRepository.GetSignalAndPlaneLayers(Model).Select((x, i) => new PageLayerViewModel(this, x, pcbRepository, i + 1)));

                    // 信号层和内平面层应该是集合中的第一个和最后一个层，它们被标记为Top和Bottom字符
                    var first = SignalLayers.Layers.FirstOrDefault() as PageLayerViewModel;
                    if (first != null)
                        first.HotKey = "T";
                    // With a single signal layer, first and last are the same object, so its hot
                    // key ends up as B.
                    var last = SignalLayers.Layers.LastOrDefault() as PageLayerViewModel;
                    if (last != null)
                        last.HotKey = "B";

                    // The group adapter also receives the repository's ShowSeparateLayerGroups
                    // result.
                    ComponentLayerPairs = new GroupLayerCollectionTreeAdapter(Resource.PrintPreviewDialog_Layers_ComponentLayerPairs, "C",
                        pairLayers.Select(x => new GroupPageLayerViewModel(this, x, pcbRepository)),
                        pcbRepository.ShowSeparateLayerGroups());
                    MechanicalLayers = new LayerCollectionTreeAdapter(Resource.PrintPreviewDialog_Layers_MechanicalLayers, "M",
                        mechanicalLayers.Select(x => new PageLayerViewModel(this, x, pcbRepository, -1)));
                    LayerClasses = new LayerCollectionTreeAdapter(Resource.PrintPreviewDialog_Layers_Classes, "L",
                        pcbRepository.GetLayerClasses(Model).Select(x => new PageLayerViewModel(this, x, pcbRepository, -1)));
                    OtherLayers = new LayerCollectionTreeAdapter(Resource.PrintPreviewDialog_Layers_OtherLayers, "O",
                        pcbRepository.GetOtherLayers(Model).Select(x => new PageLayerViewModel(this, x, pcbRepository, -1)));

                    // The order of this array sets the order of the categories in the tree; each
                    // adapter's SelectionChanged is then hooked so the summary properties refresh.
                    layerCollections.AddRange(new[] { SignalLayers, ComponentLayerPairs, MechanicalLayers, LayerClasses, OtherLayers });

                    foreach (var item in layerCollections)
                    {
                        item.SelectionChanged += OnSelectionChanged;
                    }
                }

                return layerCollections;
            }
        }
        /// <summary>
        /// 获取是否定义了所有层可见性
        /// </summary>
        public bool AreAllLayersVisibleDefined
        {
            get
            {
                // False until LayerCollections has been built, because a null category makes its
                // term false; after that every category has to report all layers defined.
                return SignalLayers?.AreAllLayersVisibleDefined == true &&
                    ComponentLayerPairs?.AreAllLayersVisibleDefined == true &&
                    MechanicalLayers?.AreAllLayersVisibleDefined == true &&
                    OtherLayers?.AreAllLayersVisibleDefined == true &&
                    LayerClasses?.AreAllLayersVisibleDefined == true;
            }
        }
        /// <summary>
        /// 获取或设置是否任何层可见
        /// </summary>
        public bool AreAnyLayersVisible
        {
            get
            {
                // The getter is true only when all five categories report true. The setter pushes
                // the same value into each category that exists and does nothing before the tree
                // is built.
                return SignalLayers?.AreAnyLayersVisible == true &&
                       ComponentLayerPairs?.AreAnyLayersVisible == true &&
                       MechanicalLayers?.AreAnyLayersVisible == true &&
                       OtherLayers?.AreAnyLayersVisible == true &&
                       LayerClasses?.AreAnyLayersVisible == true;
            }
            set
            {
                if (SignalLayers != null)
                    SignalLayers.AreAnyLayersVisible = value;
                if (ComponentLayerPairs != null)
                    ComponentLayerPairs.AreAnyLayersVisible = value;
                if (MechanicalLayers != null)
                    MechanicalLayers.AreAnyLayersVisible = value;
                if (OtherLayers != null)
                    OtherLayers.AreAnyLayersVisible = value;
                if (LayerClasses != null)
                    LayerClasses.AreAnyLayersVisible = value;
            }
        }
        /// <summary>
        /// 获取信号层
        /// </summary>
        public ILayerCollectionTreeItem SignalLayers { get; private set; }
        /// <summary>
        /// 获取组件层对
        /// </summary>
        public IGroupLayerSourceCollection ComponentLayerPairs { get; private set; }
        /// <summary>
        /// 获取机械层
        /// </summary>
        public ILayerCollectionTreeItem MechanicalLayers { get; private set; }
        /// <summary>
        /// 获取其他层
        /// </summary>
        public ILayerCollectionTreeItem OtherLayers { get; private set; }
        /// <summary>
        /// 获取层类
        /// </summary>
        public ILayerCollectionTreeItem LayerClasses { get; private set; }
        /// <summary>
        /// 获取或设置所选项
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                // Closes the details panel of the outgoing item, whether a single layer or a
                // group, before storing the new one; this happens even when the same item is set
                // again.
                var old1 = selectedItem as PageLayerViewModel;
                if (old1 != null)
                {
                    old1.IsLayerDetailsOpen = false;
                }

                var old2 = selectedItem as GroupPageLayerViewModel;
                if (old2 != null)
                {
                    old2.IsLayerDetailsOpen = false;
                }

                Set(ref selectedItem, value);
            }
        }
        /// <summary>
        /// 获取或设置所选层
        /// </summary>
        public PageLayerViewModel SelectedLayer
        {
            get
            {
                return selectedLayer;
            }
            set
            {
                // Also routes through SelectedItem so the previous item's details close;
                // SelectedItem can hold other kinds of item, so after a category hot key the two
                // properties can differ.
                Set(ref selectedLayer, value);
                SelectedItem = value;
            }
        }
        /// <summary>
        /// 获取或设置是否编辑模式
        /// </summary>
        public bool IsEditMode
        {
            get
            {
                return isEditMode;
            }
            set
            {
                Set(ref isEditMode, value);
            }
        }
        /// <summary>
        /// 获取或设置搜索是否激活
        /// </summary>
        public bool IsSearchActive
        {
            get
            {
                return isSearchActive;
            }
            set
            {
                Set(ref isSearchActive, value);
            }
        }
        /// <summary>
        /// 获取或设置搜索层文本
        /// </summary>
        public string SearchLayerText
        {
            get
            {
                return searchLayerText;
            }
            set
            {
                Set(ref searchLayerText, value);
            }
        }
        /// <summary>
        /// 获取或设置是否选择模式
        /// </summary>
        public bool IsSelectionMode
        {
            get
            {
                return isSelectionMode;
            }
            set
            {
                // Any change of mode, in either direction, closes the details panels of the
                // selected layer and of the selected tree item.
                Set(ref isSelectionMode, value);

                if (selectedLayer != null)
                    selectedLayer.IsLayerDetailsOpen = false;

                var selectedLayerVM = selectedItem as PageLayerViewModel;
                if (selectedLayerVM != null)
                    selectedLayerVM.IsLayerDetailsOpen = false;

                var selectedGroupVM = selectedItem as GroupPageLayerViewModel;
                if (selectedGroupVM != null)
                    selectedGroupVM.IsLayerDetailsOpen = false;
            }
        }

        /// <summary>
        /// 得到指定层的索引
        /// </summary>
        /// <param name="model">层模型</param>
        /// <returns>层的索引</returns>
        public int GetLayerIndex(PageLayer model)
        {
            // Finds the first position of model in SelectedLayers, adds 1 so that a match at 0 can
            // be told apart from FirstOrDefault's default of 0, then subtracts 1. A match at
            // position 2 gives 3 - 1 = 2, and no match gives 0 - 1 = -1.
            return SelectedLayers
                .Select((value, index) => new { value, index })
                .Where(pair => pair.value.Model == model)
                .Select(pair => pair.index + 1)
                .FirstOrDefault() - 1;
        }
        /// <summary>
        /// 发送预览无效消息
        /// </summary>
        public void SendPreviewInvalidateMessage()
        {
            // Called after the layer list changes so the preview is rebuilt from the new list.
            factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }
        /// <summary>
        /// 更新相同模型
        /// </summary>
        /// <param name="model">层模型</param>
        public void UpdateSameModels(PageLayer model)
        {
            // One PageLayer can be wrapped by several view models, one in the picker tree and
            // others in SelectedLayers, so each of them raises Color. The tree categories are
            // searched only once they have been built.
            if (layerCollections != null)
            {
                RaiseColorChangedForModel(SignalLayers.Layers.OfType<PageLayerViewModel>(), model);
                RaiseColorChangedForModel(MechanicalLayers.Layers.OfType<PageLayerViewModel>(), model);
                RaiseColorChangedForModel(OtherLayers.Layers.OfType<PageLayerViewModel>(), model);
                RaiseColorChangedForModel(ComponentLayerPairs.AllLayers.OfType<PageLayerViewModel>(), model);
            }

            RaiseColorChangedForModel(SelectedLayers, model);
        }
        /// <summary>
        /// 添加层到页面
        /// </summary>
        /// <param name="viewModel">层视图模型</param>
        public void AddLayerToPage(PageLayerViewModel viewModel)
        {
            // The repository is told whether the layer came from the layer class category.
            // SelectedLayers is then rebuilt from Model.Layers instead of appended to, so
            // positions match the model afterwards, and the rebuild runs inside the collection's
            // suppress-change-events block.
            pcbRepository.AddPageLayer(Model, PageIndex, viewModel.Model,
                LayerClasses.Layers.Contains(viewModel));

            using (SelectedLayers.DeclareSuppressChangeEventsBlock())
            {
                SelectedLayers.Clear();
                foreach (var item in Model.Layers)
                {
                    SelectedLayers.Add(new PageLayerViewModel(this, item, pcbRepository, -1));
                }
            }

            SendPreviewInvalidateMessage();
        }
        /// <summary>
        /// 从页面删除层
        /// </summary>
        /// <param name="viewModel">层视图模型</param>
        public void RemoveLayerFromPage(PageLayerViewModel viewModel)
        {
            // Returns early unless at least one entry in SelectedLayers is marked selected.
            if (!SelectedLayers.Any(p => p.IsSelected))
                return;

            // Collects every position whose model is the argument's model, highest first. Removing
            // from the end means earlier removals never shift later indexes: for matches at 1 and
            // 3, index 3 is removed from the model and repository before index 1.
            var removeLayersIndex = SelectedLayers
                .Select((vm, idx) => new { index = idx, viewModel = vm })
                .Where(obj => obj.viewModel.Model == viewModel.Model)
                .Select(obj => obj.index)
                .OrderByDescending(idx => idx)
                .Select(idx => idx).ToArray();

            // Removing the view models waits for a second loop, so SelectedLayers keeps its
            // indexes while the model and repository are trimmed; Remove then takes out each
            // collected view model by value.
            var removedishes =new List<PageLayerViewModel>();
            foreach (var index in removeLayersIndex)
            {
                removedishes.Add(SelectedLayers[index]);
                Model.Layers.RemoveAt(index);
                pcbRepository.DeletePageLayer(PageIndex, index);
            }
            foreach (var item in removedishes)
            {
                SelectedLayers.Remove(item);
            }

            SendPreviewInvalidateMessage();
        }

        /// <summary>
        /// Hooked to each category in LayerCollections; it only raises the derived summary
        /// properties, which recompute when read.
        /// </summary>
        void OnSelectionChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("AreAllLayersVisibleDefined");
            OnPropertyChanged("AreAnyLayersVisible");
            OnPropertyChanged("SelectedLayersState");
        }

        /// <summary>
        /// Compares with ==, so only view models wrapping this model are refreshed.
        /// </summary>
        void RaiseColorChangedForModel(IEnumerable<PageLayerViewModel> layers, PageLayer model)
        {
            foreach (var item in layers)
            {
                if (item.Model == model)
                    item.RaisePropertyChanged("Color");
            }
        }

        /// <summary>
        /// Enabled when a layer is selected and it is not the first entry of SelectedLayers.
        /// </summary>
        bool CanMoveLayerUp()
        {
            return SelectedLayers != null && SelectedLayer != null &&
                   SelectedLayer != SelectedLayers.FirstOrDefault();
        }
        void MoveLayerUp()
        {
            // IndexOf returns -1 when SelectedLayer is not in the list; both -1 and 0 stop here,
            // since there is nothing above.
            int layerIndex = SelectedLayers.IndexOf(SelectedLayer);
            if (layerIndex < 1)
                return;

            SwapElements(layerIndex, layerIndex - 1);

            // 用于强制更新预览
            factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }
        void SwapElements(int firstIndex, int secondIndex)
        {
            // Rejects any index outside 0 to Count - 1. MoveLayerDown depends on this: a
            // SelectedLayer missing from the list gives -1, which passes its own check and is
            // stopped here.
            if (secondIndex < 0 || secondIndex > SelectedLayers.Count - 1 ||
                firstIndex < 0 || firstIndex > SelectedLayers.Count - 1)
                return;

            // SelectedLayers, Model.Layers and the repository are swapped with the same indexes,
            // so the view models stay aligned with the model positions that GetLayerIndex and
            // RemoveLayerFromPage rely on.
            CollectionSwapHelper.Swap(SelectedLayers, firstIndex, secondIndex);
            CollectionSwapHelper.Swap(Model.Layers, firstIndex, secondIndex);
            pcbRepository.ChangePageLayerPosition(this.PageIndex, firstIndex, secondIndex);
            // The moved layer now sits at secondIndex; selecting it again keeps it highlighted
            // and, through SelectedItem, closes its details panel.
            SelectedLayer = this.SelectedLayers[secondIndex];
        }
        bool CanMoveLayerDown()
        {
            return SelectedLayers != null && SelectedLayer != null &&
                SelectedLayer != SelectedLayers.LastOrDefault();
        }
        void MoveLayerDown()
        {
            int layerIndex = SelectedLayers.IndexOf(SelectedLayer);
            // Stops when the layer is already last: with 5 layers, index 4 is greater than 3. With
            // a single layer, index 0 is greater than -1, so it stops too.
            if (layerIndex > SelectedLayers.Count - 2)
                return;

            SwapElements(layerIndex, layerIndex + 1);
            // 用于强制更新预览
            factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }

        /// <summary>
        /// Acts on whatever the tree has selected: a single layer is activated, a group toggles its
        /// selection and closes its details when deselected, and a category toggles whether any of
        /// its layers are visible.
        /// </summary>
        void ActivateLayer()
        {
            var pageLayerViewModel = selectedItem as PageLayerViewModel;
            if (pageLayerViewModel != null)
            {
                pageLayerViewModel.Activate();
            }
            else
            {
                var layerGroupViewModel = selectedItem as GroupPageLayerViewModel;
                if (layerGroupViewModel != null)
                {
                    layerGroupViewModel.IsSelected = !layerGroupViewModel.IsSelected;
                    if (!layerGroupViewModel.IsSelected)
                        layerGroupViewModel.IsLayerDetailsOpen = false;
                }
                else
                {
                    var layerCollection = selectedItem as LayerCollectionTreeAdapter;
                    if (layerCollection != null)
                        layerCollection.AreAnyLayersVisible = !layerCollection.AreAnyLayersVisible;
                }
            }
        }

        /// <summary>
        /// Opens the details panel only for a single layer or group that is currently selected; a
        /// category selection is ignored.
        /// </summary>
        void ShowLayerParameters()
        {
            var pageLayerViewModel = selectedItem as PageLayerViewModel;
            if (pageLayerViewModel != null && pageLayerViewModel.IsSelected)
                pageLayerViewModel.IsLayerDetailsOpen = true;

            var layerGroupViewModel = selectedItem as GroupPageLayerViewModel;
            if (layerGroupViewModel != null && layerGroupViewModel.IsSelected)
                layerGroupViewModel.IsLayerDetailsOpen = true;
        }

        void OnStartEditingNameCommand()
        {
            IsEditMode = true;
        }

        void OnEndEditingNameCommand()
        {
            IsEditMode = false;
        }

        void OnShowSearchCommand()
        {
            IsSearchActive = true;
        }

        void OnHideSearchCommand()
        {
            // The text is cleared before the search is hidden, so the box is empty the next time
            // it opens.
            SearchLayerText = string.Empty;
            IsSearchActive = false;
        }

        private void Initialize()
        {
            // Fields are written directly rather than through the setters, so construction does
            // not write back to the model or repository or send preview messages.
            name = Model.Name;
            showSurfaceMount = Model.ShowSurfaceMount;
            showThroughHole = Model.ShowThroughHole;
            showHoles = Model.ShowHoles;
            showDesignViews = Model.ShowDesignViews;
            mirrorLayers = Model.MirrorLayers;
            showPadNumbers = Model.ShowPadNumbers;
            showPadNets = Model.ShowPadNets;
            substituteFonts = Model.SubstituteFonts;
            // The total is board layers plus board classes: for example, 32 layers and 4 classes
            // give 36.
            AllLayersCount = pcbRepository.GetBoardLayers().Length + pcbRepository.GetBoardClasses().Length;

            // The model's integer font size is turned into text for the editable field.
            padFontSize = this.Model.PadFontSize.ToString();

            // One view model per model layer at the same position, each created with number -1.
            SelectedLayers = new ObservableCollectionEx<PageLayerViewModel>();
            foreach (var item in Model.Layers)
            {
                SelectedLayers.Add(new PageLayerViewModel(this, item, pcbRepository, -1));
            }
        }

        /// <summary>
        /// 如果已在组合中出现则删除机械层.
        /// </summary>
        /// <param name="pairLayers">层组合.</param>
        /// <param name="mechLayers">机械层.</param>
        private void RemoveMechLayerIfInPair(IList<PageLayerGroup> pairLayers,  List<PageLayer> mechLayers)
        {
            // For each pair, the first mechanical layer whose ID matches the top, and then the
            // first matching the bottom, is removed; matching compares LayerId.ID values, not
            // object identity.
            foreach(var layer in pairLayers)
            {
                var removeLayer = mechLayers.FirstOrDefault(x=>x.LayerId.ID == layer.Top.LayerId.ID);
                if (removeLayer!=null)
                {
                    mechLayers.Remove(removeLayer);
                }
                removeLayer = mechLayers.FirstOrDefault(x => x.LayerId.ID == layer.Bottom.LayerId.ID);
                if (removeLayer != null)
                {
                    mechLayers.Remove(removeLayer);
                }
            }
        }

        private void RegisterLayersAndColorsActions(Dictionary<Key, Func<object>> actionMaps)
        {
            // Letters select a whole category; T and B select the first and last signal layer,
            // matching the hot keys assigned in LayerCollections.
            actionMaps.Add(Key.S, () => { return SignalLayers; });
            actionMaps.Add(Key.C, () => { return ComponentLayerPairs; });
            actionMaps.Add(Key.M, () => { return MechanicalLayers; });
            actionMaps.Add(Key.L, () => { return LayerClasses; });
            actionMaps.Add(Key.O, () => {return OtherLayers; });

            actionMaps.Add(Key.T, () => { return SignalLayers.Layers.First(); });
            actionMaps.Add(Key.B, () => { return SignalLayers.Layers.Last(); });

            // D1 to D9 pick the n-th signal layer: D3 gives index 2, and Skip(2) returns the third
            // layer or null when there are fewer. keyID is copied into key so each function keeps
            // its own key instead of sharing the loop variable.
            for (var keyID = Key.D1; keyID <= Key.D9; keyID++)
            {
                var key = keyID;
                actionMaps.Add(keyID, () =>
                {
                    int index = key - Key.D1;
                    return SignalLayers.Layers.Skip(index).FirstOrDefault();
                });
            }
        }

        private void ProcessLayersKeyEvents(KeyEventArgs args)
        {
            // ViewModelHelper decides from the keyboard state when hot keys must be ignored.
            if (ViewModelHelper.IsHotKeyCanNotBeProcessed(args.KeyboardDevice))
                return;

            object targetItem = null;

            if (layersAndColorsActionMap.ContainsKey(args.Key))
            {
                // The mapped function can return null, for example for a category before
                // LayerCollections is built or for a digit beyond the last signal layer; such keys
                // are left unhandled.
                targetItem = layersAndColorsActionMap[args.Key]();
            }

            if (targetItem != null)
            {
                // Selecting through SelectedItem closes the previous item's details; only single
                // layers are activated, while categories and groups are just selected.
                SelectedItem = targetItem;

                var pageLayerView = selectedItem as PageLayerViewModel;
                if (pageLayerView != null) 
                {
                    pageLayerView.Activate();
                }
     
                // Marking the event handled keeps the key from being processed further once it has
                // selected something.
                args.Handled = true;
            }
        }

        /// <summary>
        /// Validated as a positive integer; the setter reads the validation result through the
        /// indexer.
        /// </summary>
        [ShouldBePositiveInteger]
        public string PadFontSize
        {
            get
            {
                return padFontSize;
            }
            set
            {
                if (Set(ref padFontSize, value))
                {
                    // A non-empty message from the validation indexer means the text is invalid.
                    // The field keeps the typed text, but the model, repository and preview are
                    // left unchanged, so int.Parse only runs on text that passed validation.
                    if (!string.IsNullOrEmpty(this["PadFontSize"]))
                    {
                        return;
                    }
                    var index = pageIndexInfo.GetIndex(this);
                    this.Model.PadFontSize = int.Parse(PadFontSize);
                    pcbRepository.SetPadNumberFontSize(index, Model.PadFontSize);
                    factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                    OnPropertyChanged("DisplaySettingsState");
                }
            }
        }
    }
}
