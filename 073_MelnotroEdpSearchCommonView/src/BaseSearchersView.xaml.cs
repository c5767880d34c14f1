/*
 * Hosts a search screen whose layout switches between a full mode and a compact mode. In compact
 * mode a resizable details strip sits under the main grid. Most members are dependency properties
 * that let each search module supply its own templates, headers, default sizes and commands. The
 * code-behind turns width changes, the expand button, details availability and startup mode into
 * one of four compact-details states, and sets the grid rows to match. The splitter height is
 * saved per module between loads. It also asks a WinForms host panel to resize when the user
 * toggles modes, and keeps a hover-driven error popup open near its question button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melnotro.Controls.Wpf.DragDropSupport;
using Melnotro.Edp.Search.Common.View.Controls;
using Melnotro.Edp.Search.Common.View.Views.Details;
using Melnotro.Edp.Search.Common.View.Utils;
using ProperControls = Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View
{
    public partial class BaseSearchersView
    {
        public static readonly DependencyProperty AttributeFiltersPopupTemplateProperty = DependencyProperty.Register(
            nameof(AttributeFiltersPopupTemplate), typeof(DataTemplate), typeof(BaseSearchersView),
            new PropertyMetadata());

        public static readonly DependencyProperty BreadCrumbsTemplateProperty = DependencyProperty.Register(
            nameof(BreadCrumbsTemplate), typeof(DataTemplate), typeof(BaseSearchersView),
            new PropertyMetadata());

        /// <summary>
        /// Defaults to true, unlike most boolean flags here, so the categories panel is offered
        /// unless a module turns it off.
        /// </summary>
        public static readonly DependencyProperty CategoriesPanelAvailableProperty =
            DependencyProperty.Register(nameof(CategoriesPanelAvailable), typeof(bool), typeof(BaseSearchersView),
                new PropertyMetadata(true));

        public static readonly DependencyProperty CategoriesPanelExpandedTemplateProperty =
            DependencyProperty.Register(nameof(CategoriesPanelExpandedTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView), new PropertyMetadata());

        public static readonly DependencyProperty CategoriesPanelCollapsedTemplateProperty =
            DependencyProperty.Register(nameof(CategoriesPanelCollapsedTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView), new PropertyMetadata());

        public static readonly DependencyProperty CategoriesPanelHeaderProperty = DependencyProperty.Register(
            nameof(CategoriesPanelHeader), typeof(string), typeof(BaseSearchersView), new PropertyMetadata());

        public static readonly DependencyProperty CategoriesPanelShowHeaderCollapsedProperty =
            DependencyProperty.Register(nameof(CategoriesPanelShowHeaderCollapsed), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(true));

        /// <summary>
        /// Registered with a default of 210 device-independent units; the XAML layout, not this
        /// code-behind, reads it.
        /// </summary>
        public static readonly DependencyProperty CategoriesPandelDefaultWidthProperty =
            DependencyProperty.Register(nameof(CategoriesPandelDefaultWidth), typeof(double), typeof(BaseSearchersView),
                new FrameworkPropertyMetadata(210d,
                    FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        public static readonly DependencyProperty CategoriesPanelFooterTemplateProperty =
            DependencyProperty.Register(nameof(CategoriesPanelFooterTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        /// <summary>
        /// Set by CheckForCompactMode from the view's width and forced to false once on entering
        /// dialog mode. Together with IsDetailsAvailable it decides whether the compact details
        /// strip is visible.
        /// </summary>
        public static readonly DependencyProperty CompactModeEnabledProperty =
            DependencyProperty.Register(nameof(CompactModeEnabled), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(false));

        /// <summary>
        /// Changing it re-runs SetupCompactDetailsLayout through
        /// IsStartupModePropertyChangedCallback, so the rows are checked again whenever startup
        /// mode turns on or off.
        /// </summary>
        public static readonly DependencyProperty IsStartupModeProperty =
            DependencyProperty.Register(nameof(IsStartupMode), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(false, IsStartupModePropertyChangedCallback));

        public static readonly DependencyProperty CompactModeCategoriesItemTemplateProperty = DependencyProperty.Register(
            nameof(CompactModeCategoriesItemTemplate), typeof(DataTemplate), typeof(BaseSearchersView),
            new PropertyMetadata());

        /// <summary>
        /// Only values above 1 take effect: LoadCompactDetailsLayoutSettings then uses this as the
        /// settings default and as the fallback height for the compact details row. The registered
        /// default is 460.
        /// </summary>
        public static readonly DependencyProperty DetailsCompactPanelDefaultHeightProperty =
            DependencyProperty.Register(nameof(DetailsCompactPanelDefaultHeight), typeof(double), typeof(BaseSearchersView),
                new FrameworkPropertyMetadata(460d,
                    FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        public static readonly DependencyProperty DetailsPandelDefaultWidthProperty =
            DependencyProperty.Register(nameof(DetailsPandelDefaultWidth), typeof(double), typeof(BaseSearchersView),
                new FrameworkPropertyMetadata(326d,
                    FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        public static readonly DependencyProperty DetailsPanelHeaderProperty = DependencyProperty.Register(
            nameof(DetailsPanelHeader), typeof(object), typeof(BaseSearchersView), new PropertyMetadata());

        public static readonly DependencyProperty DetailsPanelHeaderTemplateProperty =
            DependencyProperty.Register(nameof(DetailsPanelHeaderTemplate), typeof(ControlTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty DetailsPanelHeaderNotExpandableTemplateProperty =
            DependencyProperty.Register(nameof(DetailsPanelHeaderNotExpandableTemplate), typeof(ControlTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty DifferentCompactDetailsPanelHeaderProperty =
            DependencyProperty.Register(nameof(DifferentCompactDetailsPanelHeader), typeof(bool),
                typeof(BaseSearchersView), new PropertyMetadata(false));

        /// <summary>
        /// The compact header is prioritized over the normal header. If not defined, the normal header will be used.
        /// </summary>
        public static readonly DependencyProperty DetailsPanelHeaderCompactProperty =
            DependencyProperty.Register(nameof(DetailsPanelHeaderCompact), typeof(object), typeof(BaseSearchersView),
                new PropertyMetadata());

        /// <summary>
        /// The compact header is prioritized over the normal header. If not defined, the normal header will be used.
        /// </summary>
        public static readonly DependencyProperty DetailsPanelHeaderCompactControlTemplateProperty =
            DependencyProperty.Register(nameof(DetailsPanelHeaderCompactControlTemplate), typeof(ControlTemplate),
                typeof(BaseSearchersView));

        /// <summary>
        /// When true, CheckForCompactMode never enters compact mode. On the first layout pass,
        /// filters are collapsed and compact mode is turned off, and SettingsViewName gets the
        /// dialog suffix.
        /// </summary>
        public static readonly DependencyProperty DialogModeProperty =
            DependencyProperty.Register(nameof(DialogMode), typeof(bool), typeof(BaseSearchersView),
                new PropertyMetadata(false));

        public static readonly DependencyProperty ErrorTextProperty =
            DependencyProperty.Register(nameof(ErrorText), typeof(string), typeof(BaseSearchersView),
                new PropertyMetadata());

        /// <summary>
        /// A null or empty value makes ShowErrorToolTip return without opening the question popup.
        /// </summary>
        public static readonly DependencyProperty ErrorToolTipProperty =
            DependencyProperty.Register(nameof(ErrorToolTip), typeof(string), typeof(BaseSearchersView),
                new PropertyMetadata());

        public static readonly DependencyProperty FiltersPanelFooterTemplateProperty =
            DependencyProperty.Register(nameof(FiltersPanelFooterTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty FiltersPandelDefaultWidthProperty =
            DependencyProperty.Register(nameof(FiltersPandelDefaultWidth), typeof(double), typeof(BaseSearchersView),
                new FrameworkPropertyMetadata(200d,
                    FrameworkPropertyMetadataOptions.SubPropertiesDoNotAffectRender));

        public static readonly DependencyProperty FiltersPanelExpandedTemplateProperty =
            DependencyProperty.Register(nameof(FiltersPanelExpandedTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty FiltersPanelCollapsedTemplateProperty =
            DependencyProperty.Register(nameof(FiltersPanelCollapsedTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty FiltersPanelHeaderProperty = DependencyProperty.Register(
            nameof(FiltersPanelHeader), typeof(string), typeof(BaseSearchersView), new PropertyMetadata());

        public static readonly DependencyProperty FiltersEnabledProperty =
            DependencyProperty.Register(nameof(FiltersEnabled), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(true));

        /// <summary>
        /// Forced to false once when the view first lays out in dialog mode. After that, only
        /// bindings or callers change it.
        /// </summary>
        public static readonly DependencyProperty FiltersExpandedProperty =
            DependencyProperty.Register(nameof(FiltersExpanded), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(false));

        public static readonly DependencyProperty IsFiltersPopupOpenProperty =
            DependencyProperty.Register(nameof(IsFiltersPopupOpen), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(false));

        public static readonly DependencyProperty MainGridFooterTemplateProperty =
            DependencyProperty.Register(nameof(MainGridFooterTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty MainGridTeaserTemplateProperty =
            DependencyProperty.Register(nameof(MainGridTeaserTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        /// <summary>
        /// It can be Grid, Listbox, Cell View... depending on the module.
        /// </summary>
        public static readonly DependencyProperty MainGridTemplateProperty =
            DependencyProperty.Register(nameof(MainGridTemplate), typeof(DataTemplate), typeof(BaseSearchersView));

        public static readonly DependencyProperty StartupTemplateProperty = DependencyProperty.Register(
            nameof(StartupTemplate), typeof(DataTemplate), typeof(BaseSearchersView), new PropertyMetadata(null));

        /// <summary>
        /// Details can be anything- UserControl, Grid, DataTemplate ... depending on the module.
        /// </summary>
        public static readonly DependencyProperty SelectedComponentDetailsExpandedTemplateProperty =
            DependencyProperty.Register(nameof(SelectedComponentDetailsExpandedTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty SelectedComponentDetailsCollapsedTemplateProperty =
            DependencyProperty.Register(nameof(SelectedComponentDetailsCollapsedTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty SelectedComponentDetailsExpandedCompactTemplateProperty =
            DependencyProperty.Register(nameof(SelectedComponentDetailsExpandedCompactTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty SelectedComponentDetailsCollapsedCompactTemplateProperty =
            DependencyProperty.Register(nameof(SelectedComponentDetailsCollapsedCompactTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        /// <summary>
        /// Nullable, so a search that has not produced a count can be told apart from a search with
        /// zero results.
        /// </summary>
        public static readonly DependencyProperty SearchResultsCountProperty = DependencyProperty.Register(
            nameof(SearchResultsCount), typeof(long?), typeof(BaseSearchersView));

        public static readonly DependencyProperty SearchTextBoxFiltersPopupTemplateProperty =
            DependencyProperty.Register(nameof(SearchTextBoxFiltersPopupTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty SearchTextBoxTextProperty =
            DependencyProperty.Register(nameof(SearchTextBoxText), typeof(string), typeof(BaseSearchersView),
                new PropertyMetadata());

        public static readonly DependencyProperty SearchTextBoxEnterCommandProperty =
            DependencyProperty.Register(nameof(SearchTextBoxEnterCommand), typeof(ICommand), typeof(BaseSearchersView));
        /// <summary>
        /// Its ToString() result is the second part of the key for the saved compact-details
        /// height, so each module keeps its own splitter position. Defaults to None.
        /// </summary>
        public static readonly DependencyProperty SearchModuleProperty =
            DependencyProperty.Register(nameof(SearchModule), typeof(SearchModuleType), typeof(BaseSearchersView), new PropertyMetadata(SearchModuleType.None));

        public static readonly DependencyProperty SearchPanelTemplateProperty = DependencyProperty.Register(
            nameof(SearchPanelTemplate), typeof(DataTemplate), typeof(BaseSearchersView));

        public static readonly DependencyProperty RecentlyUsedItemsSourceProperty = DependencyProperty.Register(
            nameof(RecentlyUsedItemsSource), typeof(object), typeof(BaseSearchersView));
        
        public static readonly DependencyProperty RecentlyUsedItemTemplateProperty = DependencyProperty.Register(
            nameof(RecentlyUsedItemTemplate), typeof(DataTemplate), typeof(BaseSearchersView));
        
        public static readonly DependencyProperty CommandPanelContentProperty = DependencyProperty.Register(
            nameof(CommandPanelContent), typeof(object), typeof(BaseSearchersView));

        public static readonly DependencyProperty CommandFullPanelContentProperty = DependencyProperty.Register(
            nameof(CommandFullPanelContent), typeof(object), typeof(BaseSearchersView));

        public static readonly DependencyProperty SearchOptionsButtonContentProperty = DependencyProperty.Register(
            nameof(SearchOptionsButtonContent), typeof(object), typeof(BaseSearchersView));

        public object SearchOptionsButtonContent
        {
            get => GetValue(SearchOptionsButtonContentProperty);
            set => SetValue(SearchOptionsButtonContentProperty, value);
        }

        /// <summary>
        /// Changing it re-runs SetupCompactDetailsLayout, because the compact details strip is
        /// visible only when details exist.
        /// </summary>
        public static readonly DependencyProperty IsDetailsAvailableProperty = DependencyProperty.Register(
            nameof(IsDetailsAvailable), typeof(bool), typeof(BaseSearchersView),
            new PropertyMetadata(default(bool),
                 IsDetailsAvailablePropertyChangedCallback, null));

        public bool IsDetailsAvailable
        {
            get => (bool)GetValue(IsDetailsAvailableProperty);
            set => SetValue(IsDetailsAvailableProperty, value);
        }

        /// <summary>
        /// d is always a BaseSearchersView here, because the property is registered only on that
        /// type; the cast cannot fail.
        /// </summary>
        private static void IsDetailsAvailablePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (BaseSearchersView)d;
            view.SetupCompactDetailsLayout();
        }

        /// <summary>
        /// Re-evaluates the compact-details layout. SetupCompactDetailsLayout returns early if the
        /// derived state has not changed.
        /// </summary>
        private static void IsStartupModePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (BaseSearchersView)d;
            view.SetupCompactDetailsLayout();
        }

        /// <summary>
        /// Rewritten on every layout pass by BaseSearchersView_OnLayoutUpdated to "BaseMarkupView"
        /// or "BaseMarkupViewDialog". A value set from outside lasts only until the next layout
        /// update.
        /// </summary>
        public static readonly DependencyProperty SettingsViewNameProperty = DependencyProperty.Register(
            nameof(SettingsViewName), typeof(string), typeof(BaseSearchersView), new PropertyMetadata());

        public static readonly DependencyProperty SelectedCategoryAdditionalInfoTemplateProperty =
            DependencyProperty.Register(nameof(SelectedCategoryAdditionalInfoTemplate), typeof(DataTemplate),
                typeof(BaseSearchersView));

        public static readonly DependencyProperty SelectedComponentDetailsExpandedProperty =
            DependencyProperty.Register(nameof(SelectedComponentDetailsExpanded), typeof(bool), typeof(BaseSearchersView), new PropertyMetadata(false));

        /// <summary>
        /// Width in device-independent units below which the view switches to compact mode, unless
        /// DialogMode is set. ToggleModeSwitch's fallback widths 805 and 795 fall on either side of
        /// it.
        /// </summary>
        private const double MinFullModeWidth = 800;
        /// <summary>
        /// Makes the dialog-mode reset in BaseSearchersView_OnLayoutUpdated run once, so the user
        /// can expand filters afterwards without them collapsing on the next layout pass.
        /// </summary>
        private bool dialogModeInitialized;
        /// <summary>
        /// Height the user last gave the compact details row, via the splitter or before
        /// collapsing. It is loaded from settings and saved back on unload. Values of 30 or less
        /// count as unset.
        /// </summary>
        private double lastCompactDetailsHeight;
        /// <summary>
        /// State the rows were last laid out for. SetupCompactDetailsLayout compares against it to
        /// skip redundant row changes, and LoadCompactDetailsLayoutSettings resets it to Hidden to
        /// force a fresh layout.
        /// </summary>
        private CompactDetailsPanelStateEnum lastCompactDetailsState;
        /// <summary>
        /// Null until CompactDetailsGrid_OnLoaded runs LoadCompactDetailsLayoutSettings;
        /// CompactDetailsGrid_OnUnloaded writes through it.
        /// </summary>
        private CompactDetailsLayoutSettings compactDetailsLayoutSettings;
        /// <summary>
        /// Lower bound for a remembered height: splitter drags ending at or below it are ignored,
        /// and GetDesiredCompactDetailsHeight treats a stored value at or below it as unset.
        /// </summary>
        private double minCompactDetailsHeight = 30;
        /// <summary>
        /// Fallback height for the expanded compact details row, copied from the settings arguments
        /// on load.
        /// </summary>
        private double defaultCompactDetailsHeigt;
        /// <summary>
        /// Widths recorded by ToggleModeSwitch just before leaving each mode, so a later toggle
        /// back can restore them. Null until the user has toggled away from that mode once.
        /// </summary>
        private double? lastUsedNormalModeWidth;
        private double? lastUsedCompactModeWidth;

        public object CommandPanelContent
        {
            get => GetValue(CommandPanelContentProperty);
            set => SetValue(CommandPanelContentProperty, value);
        }

        public object CommandFullPanelContent
        {
            get => GetValue(CommandFullPanelContentProperty);
            set => SetValue(CommandFullPanelContentProperty, value);
        }

        public ControlTemplate DetailsPanelHeaderTemplate
        {
            get => (ControlTemplate)GetValue(DetailsPanelHeaderTemplateProperty);
            set => SetValue(DetailsPanelHeaderTemplateProperty, value);
        }

        public ControlTemplate DetailsPanelHeaderNotExpandableTemplate
        {
            get => (ControlTemplate)GetValue(DetailsPanelHeaderNotExpandableTemplateProperty);
            set => SetValue(DetailsPanelHeaderNotExpandableTemplateProperty, value);
        }

        public bool CategoriesPanelAvailable
        {
            get => (bool)GetValue(CategoriesPanelAvailableProperty);
            set => SetValue(CategoriesPanelAvailableProperty, value);
        }

        public bool CompactModeEnabled
        {
            get => (bool)GetValue(CompactModeEnabledProperty);
            set => SetValue(CompactModeEnabledProperty, value);
        }

        public bool IsStartupMode
        {
            get => (bool)GetValue(IsStartupModeProperty);
            set => SetValue(IsStartupModeProperty, value);
        }

        public DataTemplate StartupTemplate
        {
            get => (DataTemplate)GetValue(StartupTemplateProperty);
            set => SetValue(StartupTemplateProperty, value);
        }

        public DataTemplate AttributeFiltersPopupTemplate
        {
            get => (DataTemplate)GetValue(AttributeFiltersPopupTemplateProperty);
            set => SetValue(AttributeFiltersPopupTemplateProperty, value);
        }

        public DataTemplate BreadCrumbsTemplate
        {
            get => (DataTemplate)GetValue(BreadCrumbsTemplateProperty);
            set => SetValue(BreadCrumbsTemplateProperty, value);
        }

        public DataTemplate CategoriesPanelExpandedTemplate
        {
            get => (DataTemplate)GetValue(CategoriesPanelExpandedTemplateProperty);
            set => SetValue(CategoriesPanelExpandedTemplateProperty, value);
        }

        public bool CategoriesPanelShowHeaderCollapsed
        {
            get => (bool)GetValue(CategoriesPanelShowHeaderCollapsedProperty);
            set => SetValue(CategoriesPanelShowHeaderCollapsedProperty, value);
        }

        public DataTemplate CompactModeCategoriesItemTemplate
        {
            get => (DataTemplate)GetValue(CompactModeCategoriesItemTemplateProperty);
            set => SetValue(CompactModeCategoriesItemTemplateProperty, value);
        }

        public DataTemplate CategoriesPanelCollapsedTemplate
        {
            get => (DataTemplate)GetValue(CategoriesPanelCollapsedTemplateProperty);
            set => SetValue(CategoriesPanelCollapsedTemplateProperty, value);
        }

        public double CategoriesPandelDefaultWidth
        {
            get => (double)GetValue(CategoriesPandelDefaultWidthProperty);
            set => SetValue(CategoriesPandelDefaultWidthProperty, value);
        }

        public string CategoriesPanelHeader
        {
            get => (string)GetValue(CategoriesPanelHeaderProperty);
            set => SetValue(CategoriesPanelHeaderProperty, value);
        }

        public DataTemplate CategoriesPanelFooterTemplate
        {
            get => (DataTemplate)GetValue(CategoriesPanelFooterTemplateProperty);
            set => SetValue(CategoriesPanelFooterTemplateProperty, value);
        }

        public object DetailsPanelHeader
        {
            get => GetValue(DetailsPanelHeaderProperty);
            set => SetValue(DetailsPanelHeaderProperty, value);
        }

        public bool DifferentCompactDetailsPanelHeader
        {
            get => (bool)GetValue(DifferentCompactDetailsPanelHeaderProperty);
            set => SetValue(DifferentCompactDetailsPanelHeaderProperty, value);
        }

        public object DetailsPanelHeaderCompact
        {
            get => GetValue(DetailsPanelHeaderCompactProperty);
            set => SetValue(DetailsPanelHeaderCompactProperty, value);
        }

        public ControlTemplate DetailsPanelHeaderCompactControlTemplate
        {
            get => (ControlTemplate)GetValue(DetailsPanelHeaderCompactControlTemplateProperty);
            set => SetValue(DetailsPanelHeaderCompactControlTemplateProperty, value);
        }

        public double DetailsCompactPanelDefaultHeight
        {
            get => (double)GetValue(DetailsCompactPanelDefaultHeightProperty);
            set => SetValue(DetailsCompactPanelDefaultHeightProperty, value);
        }

        public double DetailsPandelDefaultWidth
        {
            get => (double)GetValue(DetailsPandelDefaultWidthProperty);
            set => SetValue(DetailsPandelDefaultWidthProperty, value);
        }

        public bool DialogMode
        {
            get => (bool)GetValue(DialogModeProperty);
            set => SetValue(DialogModeProperty, value);
        }

        public DataTemplate FiltersPanelFooterTemplate
        {
            get => (DataTemplate)GetValue(FiltersPanelFooterTemplateProperty);
            set => SetValue(FiltersPanelFooterTemplateProperty, value);
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public string ErrorToolTip
        {
            get => (string)GetValue(ErrorToolTipProperty);
            set => SetValue(ErrorToolTipProperty, value);
        }

        public DataTemplate FiltersPanelExpandedTemplate
        {
            get => (DataTemplate)GetValue(FiltersPanelExpandedTemplateProperty);
            set => SetValue(FiltersPanelExpandedTemplateProperty, value);
        }

        public DataTemplate FiltersPanelCollapsedTemplate
        {
            get => (DataTemplate)GetValue(FiltersPanelCollapsedTemplateProperty);
            set => SetValue(FiltersPanelCollapsedTemplateProperty, value);
        }

        public double FiltersPandelDefaultWidth
        {
            get => (double)GetValue(FiltersPandelDefaultWidthProperty);
            set => SetValue(FiltersPandelDefaultWidthProperty, value);
        }

        public string FiltersPanelHeader
        {
            get => (string)GetValue(FiltersPanelHeaderProperty);
            set => SetValue(FiltersPanelHeaderProperty, value);
        }

        public bool FiltersEnabled
        {
            get => (bool)GetValue(FiltersEnabledProperty);
            set => SetValue(FiltersEnabledProperty, value);
        }

        public bool FiltersExpanded
        {
            get => (bool)GetValue(FiltersExpandedProperty);
            set => SetValue(FiltersExpandedProperty, value);
        }

        public DataTemplate MainGridTemplate
        {
            get => (DataTemplate)GetValue(MainGridTemplateProperty);
            set => SetValue(MainGridTemplateProperty, value);
        }

        public DataTemplate MainGridFooterTemplate
        {
            get => (DataTemplate)GetValue(MainGridFooterTemplateProperty);
            set => SetValue(MainGridFooterTemplateProperty, value);
        }

        public DataTemplate MainGridTeaserTemplate
        {
            get => (DataTemplate)GetValue(MainGridTeaserTemplateProperty);
            set => SetValue(MainGridTeaserTemplateProperty, value);
        }

        public bool IsFiltersPopupOpen
        {
            get => (bool)GetValue(IsFiltersPopupOpenProperty);
            set => SetValue(IsFiltersPopupOpenProperty, value);
        }

        public DataTemplate SelectedComponentDetailsExpandedTemplate
        {
            get => (DataTemplate)GetValue(SelectedComponentDetailsExpandedTemplateProperty);
            set => SetValue(SelectedComponentDetailsExpandedTemplateProperty, value);
        }

        public DataTemplate SelectedComponentDetailsCollapsedTemplate
        {
            get => (DataTemplate)GetValue(SelectedComponentDetailsCollapsedTemplateProperty);
            set => SetValue(SelectedComponentDetailsCollapsedTemplateProperty, value);
        }

        public DataTemplate SelectedComponentDetailsExpandedCompactTemplate
        {
            get => (DataTemplate)GetValue(SelectedComponentDetailsExpandedCompactTemplateProperty);
            set => SetValue(SelectedComponentDetailsExpandedCompactTemplateProperty, value);
        }

        public DataTemplate SelectedComponentDetailsCollapsedCompactTemplate
        {
            get => (DataTemplate)GetValue(SelectedComponentDetailsCollapsedCompactTemplateProperty);
            set => SetValue(SelectedComponentDetailsCollapsedCompactTemplateProperty, value);
        }

        public DataTemplate SearchTextBoxFiltersPopupTemplate
        {
            get => (DataTemplate)GetValue(SearchTextBoxFiltersPopupTemplateProperty);
            set => SetValue(SearchTextBoxFiltersPopupTemplateProperty, value);
        }

        public ICommand SearchTextBoxEnterCommand
        {
            get => (ICommand)GetValue(SearchTextBoxEnterCommandProperty);
            set => SetValue(SearchTextBoxEnterCommandProperty, value);
        }

        public SearchModuleType SearchModule
        {
            get => (SearchModuleType)GetValue(SearchModuleProperty);
            set => SetValue(SearchModuleProperty, value);
        }

        public string SearchTextBoxText
        {
            get => (string)GetValue(SearchTextBoxTextProperty);
            set => SetValue(SearchTextBoxTextProperty, value);
        }

        public DataTemplate SearchPanelTemplate
        {
            get => (DataTemplate)GetValue(SearchPanelTemplateProperty);
            set => SetValue(SearchPanelTemplateProperty, value);
        }

        public object RecentlyUsedItemsSource
        {
            get => GetValue(RecentlyUsedItemsSourceProperty);
            set => SetValue(RecentlyUsedItemsSourceProperty, value);
        }

        public DataTemplate RecentlyUsedItemTemplate
        {
            get => (DataTemplate)GetValue(RecentlyUsedItemTemplateProperty);
            set => SetValue(RecentlyUsedItemTemplateProperty, value);
        }

        public long? SearchResultsCount
        {
            get => (long?)GetValue(SearchResultsCountProperty);
            set => SetValue(SearchResultsCountProperty, value);
        }

        public string SettingsViewName
        {
            get => (string)GetValue(SettingsViewNameProperty);
            set => SetValue(SettingsViewNameProperty, value);
        }

        public DataTemplate SelectedCategoryAdditionalInfoTemplate
        {
            get => (DataTemplate)GetValue(SelectedCategoryAdditionalInfoTemplateProperty);
            set => SetValue(SelectedCategoryAdditionalInfoTemplateProperty, value);
        }

        public bool SelectedComponentDetailsExpanded
        {
            get => (bool)GetValue(SelectedComponentDetailsExpandedProperty);
            set => SetValue(SelectedComponentDetailsExpandedProperty, value);
        }

        /// <summary>
        /// The SizeChanged subscription is the only path that turns compact mode on or off from the
        /// view's own width.
        /// </summary>
        public BaseSearchersView()
        {
            InitializeComponent();
            SizeChanged += SizeChangedHandler;
        }

        /// <summary>
        /// Compact mode depends only on width, so a height-only change skips CheckForCompactMode.
        /// Any size change still re-runs the row layout, which returns early when the derived state
        /// has not changed.
        /// </summary>
        private void SizeChangedHandler(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
                CheckForCompactMode();

            SetupCompactDetailsLayout();
        }


        /// <summary>
        /// Example: a non-dialog view 760 wide gets CompactModeEnabled = true, and one 820 wide
        /// gets false. In dialog mode the result is always false. The row layout is redone only
        /// when the flag actually flips.
        /// </summary>
        private void CheckForCompactMode()
        {
            var compactModeEnabled = !DialogMode && ActualWidth < MinFullModeWidth;
            var changed = compactModeEnabled != CompactModeEnabled;
            CompactModeEnabled = compactModeEnabled;

            if (changed)
                SetupCompactDetailsLayout();
        }

        /// <summary>
        /// In dialog mode, some settings should be different to user-experience.
        /// They are stored in another file.
        /// </summary>
        private void BaseSearchersView_OnLayoutUpdated(object? sender, EventArgs e)
        {
            // Runs once per view while DialogMode is true. If DialogMode is set after the first
            // layout pass, the reset happens on the next pass.
            if (DialogMode && !dialogModeInitialized)
            {
                dialogModeInitialized = true;
                FiltersExpanded = false;
                CompactModeEnabled = false;
            }
            // Builds the settings view name as "BaseMarkupView" plus "Dialog" in dialog mode, so
            // the two modes keep separate settings.
            SettingsViewName = "BaseMarkupView" + (DialogMode ? "Dialog" : string.Empty);
        }

       
        /// <summary>
        /// Checking the button adds the Expanded flag to CompactDetailsPanelState, so the layout is
        /// rebuilt to show the full details row.
        /// </summary>
        private void CompactDetailsExpandButton_OnChecked(object sender, RoutedEventArgs e)
        {
            SetupCompactDetailsLayout();
        }

        /// <summary>
        /// Star weight for the main row, used when its computed height is zero or negative, for
        /// example before the root grid has been measured and its ActualHeight is still 0.
        /// </summary>
        private double GetDefaultMainRowHeight()
        {
            return 400;
        }

        /// <summary>
        /// Example: if the stored height is 20 (at or below the 30 minimum), the default is used,
        /// typically 460. A stored height of 300 is used as it stands.
        /// </summary>
        private double GetDesiredCompactDetailsHeight()
        {
            return lastCompactDetailsHeight <= minCompactDetailsHeight 
                ? defaultCompactDetailsHeigt 
                : lastCompactDetailsHeight;
        }

        /// <summary>
        /// Stores the row's current height before collapsing, so expanding again restores the size
        /// the user left it at. A zero height, as when the row was never shown, does not overwrite
        /// the remembered value.
        /// </summary>
        private void CompactDetailsExpandButton_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (CompactDetailsRow.ActualHeight > 0)
                lastCompactDetailsHeight = CompactDetailsRow.ActualHeight;

            SetupCompactDetailsLayout();
        }

        /// <summary>
        /// The two flags combine into four states. Hidden (0) and Expanded alone (1) both collapse
        /// the details rows. Visible (2) shows only the header strip. Expanded | Visible (3) shows
        /// the resizable details panel.
        /// </summary>
        [Flags]
        private enum CompactDetailsPanelStateEnum
        {
            Hidden = 0,

            Expanded = 1,

            Visible = 2
        }

        /// <summary>
        /// Recomputes the state from the mode flag, details availability and the expand button. It
        /// sets the heights of MainRow, CompactDetailsSplitterRow and CompactDetailsRow and enables
        /// the splitter only in the fully expanded state. MainRow and CompactDetailsRow use star
        /// sizing with pixel-like weights, so the two share leftover space in proportion to the
        /// heights computed here.
        /// </summary>
        private void SetupCompactDetailsLayout()
        {
            // Unchanged state means the rows already match, except when Hidden while the details
            // row still has height, which is collapsed again below.
            if (lastCompactDetailsState == CompactDetailsPanelState)
            {
                if (CompactDetailsPanelState == CompactDetailsPanelStateEnum.Hidden && CompactDetailsRow.ActualHeight > 0)
                {
                    // Makes sure animations will be flushed.
                    CompactDetailsSplitterRow.Height = new GridLength(0, GridUnitType.Pixel);
                    CompactDetailsRow.Height = new GridLength(0, GridUnitType.Pixel);
                    CompactDetailsRow.MinHeight = 0;
                    CompactDetailsSplitter.IsEnabled = false;
                }
                return;
            }

            // Recorded before the switch, so calls that arrive during the row changes see no
            // change and return early.
            lastCompactDetailsState = CompactDetailsPanelState;

            switch (CompactDetailsPanelState)
            {
                case CompactDetailsPanelStateEnum.Hidden:
                // Expanded without Visible happens when the button is checked outside compact mode
                // or without details. It is laid out like Hidden, so the button state is kept for
                // when the strip becomes visible again.
                case CompactDetailsPanelStateEnum.Expanded:
                    double mainHeight = SearchRootGrid.ActualHeight; // Total height
                    MainRow.Height = new GridLength(mainHeight, GridUnitType.Star);
                    CompactDetailsSplitterRow.Height = new GridLength(0, GridUnitType.Pixel);
                    CompactDetailsRow.Height = new GridLength(0, GridUnitType.Pixel);
                    CompactDetailsRow.MinHeight = 0;
                    CompactDetailsSplitter.IsEnabled = false;
                    break;
                case CompactDetailsPanelStateEnum.Visible:
                    // Leaves room for the details header strip. Example: root 900 and border 40
                    // give a main weight of 860, next to a 40-pixel details row.
                    double mainHeightCollapsed = SearchRootGrid.ActualHeight - CompactDetailsExpandButtonBorder.Height;
                    CompactDetailsSplitterRow.Height = new GridLength(8, GridUnitType.Pixel);
                    // Falls back to 400 when the root is not yet measured or is shorter than the
                    // header strip, so the main row never gets a zero or negative star weight.
                    MainRow.Height = new GridLength(mainHeightCollapsed > 0 ? mainHeightCollapsed : GetDefaultMainRowHeight(), GridUnitType.Star);
                    CompactDetailsRow.Height = new GridLength(CompactDetailsExpandButtonBorder.Height, GridUnitType.Pixel);
                    // The 8-pixel splitter row stays in the layout, but dragging is off because
                    // only the header strip is shown.
                    CompactDetailsSplitter.IsEnabled = false;
                    break;
                case CompactDetailsPanelStateEnum.Expanded | CompactDetailsPanelStateEnum.Visible:

                    // Example: root 900, remembered height 300 and splitter 8 give a main weight
                    // of 592. The details row then gets weight 300, so the two split the remaining
                    // space about 592:300.
                    double mainHeightExpanded = SearchRootGrid.ActualHeight - lastCompactDetailsHeight - CompactDetailsSplitterRow.ActualHeight;
                    CompactDetailsSplitterRow.Height = new GridLength(8, GridUnitType.Pixel);
                    // Unlike the Visible case, a result of exactly 0 is kept. Only a negative
                    // result falls back to 400.
                    MainRow.Height = new GridLength(mainHeightExpanded >= 0 ? mainHeightExpanded : GetDefaultMainRowHeight(), GridUnitType.Star);
                    CompactDetailsRow.Height = new GridLength(GetDesiredCompactDetailsHeight(), GridUnitType.Star);
                    // Keeps the details row from being dragged smaller than its header strip, so
                    // the expand button stays reachable.
                    CompactDetailsRow.MinHeight =  CompactDetailsExpandButtonBorder.ActualHeight;
                    CompactDetailsSplitter.IsEnabled = true;
                    break;
                // No value from CompactDetailsPanelState reaches this, since the getter only
                // combines the Expanded and Visible flags.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Derived each time it is read, never stored. Example: compact mode with details available
        /// and the button unchecked gives Visible; the button checked in full mode gives Expanded
        /// alone.
        /// </summary>
        private CompactDetailsPanelStateEnum CompactDetailsPanelState
        {
            get
            {
                var state = CompactDetailsPanelStateEnum.Hidden;

                if (CompactModeEnabled && IsDetailsAvailable)
                    state |= CompactDetailsPanelStateEnum.Visible;

                // IsChecked is nullable; an indeterminate button counts as not expanded.
                if (CompactDetailsExpandButton.IsChecked.GetValueOrDefault())
                    state |= CompactDetailsPanelStateEnum.Expanded;

                return state;
            }
        }

        /// <summary>
        /// Stores the height to restore next time this grid loads for the same module. This depends
        /// on LoadCompactDetailsLayoutSettings having created the settings object in the Loaded
        /// handler.
        /// </summary>
        private void CompactDetailsGrid_OnUnloaded(object sender, RoutedEventArgs e)
        {
            compactDetailsLayoutSettings.Height = GetCompactDetailsHeightToSave();
            compactDetailsLayoutSettings.Save();
        }

        /// <summary>
        /// In the fully expanded state the live height of the grid is saved. Otherwise the
        /// remembered height is saved, so collapsing or leaving compact mode does not save the
        /// header-only height.
        /// </summary>
        private double GetCompactDetailsHeightToSave()
        {
            if (CompactDetailsPanelState == (CompactDetailsPanelStateEnum.Expanded | CompactDetailsPanelStateEnum.Visible))
                return CompactDetailsGrid.ActualHeight;

            return lastCompactDetailsHeight;
        }

        /// <summary>
        /// Settings are loaded on every Loaded event, so a view that is unloaded and reloaded reads
        /// back the height saved on unload.
        /// </summary>
        private void CompactDetailsGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            LoadCompactDetailsLayoutSettings();
        }

        private void LoadCompactDetailsLayoutSettings()
        {
            // The key combines a fixed view name, the module name and the grid's name, so each
            // module keeps its own compact-details height.
            var settingsArgs = new CompactDetailsLayoutSettingsArgs("BaseMarkupView", SearchModule.ToString(), CompactDetailsGrid.Name);

            // A value of 1 or less leaves the default chosen by CompactDetailsLayoutSettingsArgs
            // in place.
            if (DetailsCompactPanelDefaultHeight > 1)
                settingsArgs.DefaultHeight = DetailsCompactPanelDefaultHeight;
            defaultCompactDetailsHeigt = settingsArgs.DefaultHeight;
            compactDetailsLayoutSettings = new CompactDetailsLayoutSettings(settingsArgs);

            // The saved height becomes the remembered one. GetDesiredCompactDetailsHeight still
            // falls back to the default if it is 30 or less.
            lastCompactDetailsHeight = compactDetailsLayoutSettings.Height;
            // Forces the next call to apply the layout for any non-Hidden state, since the rows
            // may not match the newly loaded height.
            lastCompactDetailsState = CompactDetailsPanelStateEnum.Hidden;

            SetupCompactDetailsLayout();
        }

        /// <summary>
        /// Records the user's splitter position so that later collapses, expansions and the saved
        /// settings use it.
        /// </summary>
        private void CompactDetailsSplitter_OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            var height = CompactDetailsGrid.ActualHeight;
            // Heights of 30 or less, or at or above the whole root grid, are ignored, so a drag to
            // either end does not replace the last usable height.
            if (height > minCompactDetailsHeight && height < SearchRootGrid.ActualHeight)
                lastCompactDetailsHeight = height;
        }

        /// <summary>
        /// Records the current width under the current mode, then asks the host panel for the width
        /// last used in the other mode, scaled from device-independent units to pixels. It never
        /// sets CompactModeEnabled itself; if the host resize changes this view's width,
        /// SizeChangedHandler flips the mode at the 800 threshold.
        /// </summary>
        private void ToggleModeSwitch(object sender, RoutedEventArgs e)
        {
            var dpiXFactor = DpiHelper.DpiX / 96d; // i.e. 1.25 on a 125% system
            var dpiYFactor = DpiHelper.DpiY / 96d; // i.e. 1.25 on a 125% system
            int borderCorrection = (int)(3 * dpiXFactor); // WPF is rendering the at the left edge, WinForms is rendering one px left of it.

            // remember last visible size when compact/uncompact as this is the desired new size after a toggle.
            if (CompactModeEnabled)
                lastUsedCompactModeWidth = ActualWidth;
            else
                lastUsedNormalModeWidth = ActualWidth;

            // Without a WinForms parent form that is an IServerViewPanelControl with a server
            // view, the widths are recorded but nothing is resized.
            var form = this.FindWinFormsParentForm();
            if (form != null)
                if (form is IServerViewPanelControl svp && svp.ServerView != null)
                {
                    var guiManager = DXP.GlobalVars.Client?.GetGUIManager();
                    var panelName = svp.ServerView.GetViewName();
                    if (guiManager != null)
                    {
                        // Example at 125% scaling, leaving normal mode with no compact width
                        // recorded yet: (805 - 10) × 1.25 = 993.75, truncated to 993. Leaving
                        // compact mode with no normal width recorded gives 805 × 1.25 = 1006.
                        var neededWidth = (int)((CompactModeEnabled ? lastUsedNormalModeWidth ?? 805 : lastUsedCompactModeWidth ?? (805-10)) * dpiXFactor); // Add/substract border thickness.

                        // A resizable panel gets both width and height, with the height kept at
                        // the view's current height converted to pixels. Otherwise, only a pinned
                        // panel gets its docked width set, plus borderCorrection (3 × 1.25 = 3.75,
                        // truncated to 3 at 125%).
                        if (guiManager.CanResizePanel(panelName))
                        {
                            var heightProportion =  (int)(ActualHeight * dpiYFactor);
                            guiManager.ResizePanel(panelName, neededWidth, heightProportion);
                        }
                        else if (guiManager.IsPanelPinned(panelName))
                             guiManager.SetPanelDockedWidth(panelName, neededWidth + borderCorrection);
                    }
                }
        }

        /// <summary>
        /// Clicking and hovering both open the same popup; either way it closes only through the
        /// mouse-move check in ShowErrorToolTip.
        /// </summary>
        private void QuestionButton_OnClick(object sender, RoutedEventArgs e)
        {
            ShowErrorToolTip();
        }

        private void QuestionButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            ShowErrorToolTip();
        }

        /// <summary>
        /// Opens the question popup and watches the view's MouseMove until the pointer leaves both
        /// the button and the popup. The handler removes itself when it closes the popup.
        /// </summary>
        private void ShowErrorToolTip()
        {
            void OnMouseMove(object o, MouseEventArgs args)
            {
                var questionButton = QuestionButton;
                // Negated positions are positive when the pointer is left of or above the button's
                // top-left corner. Example: 40 units left of the button gives X = 40.
                var mouseToQuestionButtonX = args.GetPosition(questionButton).X * -1;
                var mouseToQuestionButtonY = args.GetPosition(questionButton).Y * -1;

                // Positive when the pointer is right of or below the popup border's bottom-right
                // corner, measured from that corner.
                var mouseToErrorToolTipX = args.GetPosition(QuestionPopupBorder).X - QuestionPopupBorder.ActualWidth;
                var mouseToErrorToolTipY = args.GetPosition(QuestionPopupBorder).Y - QuestionPopupBorder.ActualHeight;

                // The popup closes only when the pointer is over neither element and more than 30
                // units beyond the button's top or left edge, or the popup's bottom or right edge.
                // Smaller moves keep it open, so the pointer can travel from the button to the
                // popup.
                if (!questionButton.IsMouseOver && !QuestionPopupBorder.IsMouseOver &&
                    (mouseToQuestionButtonX > 30 || mouseToQuestionButtonY > 30 || mouseToErrorToolTipX > 30 ||
                     mouseToErrorToolTipY > 30))
                {
                    QuestionPopup.IsOpen = false;

                    // Unsubscribing here stops the handler from running after the popup is closed;
                    // the next click or hover adds it again.
                    MouseMove -= OnMouseMove;
                }
            }

            // Nothing is opened or subscribed when there is no error tooltip text, so an empty
            // message shows no popup.
            if (string.IsNullOrEmpty(ErrorToolTip))
                return;

            QuestionPopup.IsOpen = true;

            MouseMove += OnMouseMove;
        }
    }
}
