/*
 * Lets the user pick which sections an HTML report contains and which networks it covers, then
 * saves the report through the simulator and opens its folder. The window hands the view model a
 * CloseAction that closes it, so the report command can dismiss the window after saving. Init must
 * run before anything else: it copies the stored report settings into the seven flags, marks every
 * network as included, builds the network-level map and fills the tree list. Only after that does
 * it subscribe to PropertyChanged. From then on, any flag change writes all seven flags back to
 * the report settings and rebuilds the network list.
 */
using System.Collections.Generic;
using System.Windows;
using Melnotro.Controls.Wpf;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.Report.Utils;
using PDNAnalyzer.WPF.ElementControl.CheckBoxTreeList;
using PDNAnalyzer.Source_Code.Report;

namespace PDNAnalyzer.WPF
{
    /// <summary>
    /// HTMLReportWindow.xaml 的独立页面
    /// </summary>
    public partial class HTMLReportWindow : Melnotro.Controls.Wpf.Window
    {
        public HTMLReportWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            // GenerateReportClick calls this after saving, which closes the window.
            htmlReportWindowViewModel.CloseAction = () =>
            {
                Close();
            };
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

    public class HTMLReportWindowViewModel : ViewModel.ViewModelBase
    {
        public class CheckBoxItemData
        {
            public string Text { get; set; }

            private bool selected = false;
            public bool Selected
            {
                get => selected;
                set
                {
                    // Setting the value it already holds does not invoke the callback, so only
                    // real changes are reported.
                    if (selected == value) return;
                    selected = value;
                    onSelectionChanged();
                }
            }

            System.Action onSelectionChanged = () => { };

            public CheckBoxItemData(string text, bool selected, System.Action onSelectionChanged)
            {
                Text = text;

                // The field is assigned directly so that the initial state does not invoke the
                // callback during construction.
                this.selected = selected;

                this.onSelectionChanged = onSelectionChanged;
            }
        }

        public bool ArtworkImagery
        {
            get => artworkImagery;
            set => SetProperty(ref artworkImagery, value);
        }

        public bool SystemLevelResults
        {
            get => systemLevelResults;
            set => SetProperty(ref systemLevelResults, value);
        }

        public bool NetworkResults
        {
            get => networkResults;
            set => SetProperty(ref networkResults, value);
        }

        public bool NetworkTopologyImage
        {
            get => networkTopologyImage;
            set => SetProperty(ref networkTopologyImage, value);
        }

        public bool DetailedAnalysisResults
        {
            get => detailedAnalysisResults;
            set => SetProperty(ref detailedAnalysisResults, value);
        }

        public bool ImageCapturesWCaptions
        {
            get => imageCapturesWCaptions;
            set => SetProperty(ref imageCapturesWCaptions, value);
        }

        public bool SimulationMessages
        {
            get => simulationMessages;
            set => SetProperty(ref simulationMessages, value);
        }

        public CheckBoxTreeListViewModel NetsListDataContext { get; set; }

        /// <summary>
        /// Every section defaults to included until Init overwrites the flags with the stored
        /// report settings.
        /// </summary>
        private bool artworkImagery = true;
        private bool systemLevelResults = true;
        private bool networkResults = true;
        private bool networkTopologyImage = true;
        private bool detailedAnalysisResults = true;
        private bool imageCapturesWCaptions = true;
        private bool simulationMessages = true;

        /// <summary>
        /// These are the networks passed to Report.Save. The list starts empty, and Init fills it
        /// with all of the simulator's networks.
        /// </summary>
        private List<NetworkModel> networksToInclude = new List<NetworkModel>();
        /// <summary>
        /// Maps each network to the level computed by NetworksVRMTree. Its keys decide which rows
        /// the tree list shows and in what order.
        /// </summary>
        private Dictionary<NetworkModel, int> allNetworksWithLevel;

        public System.Windows.Input.ICommand GenerateReportCommand { get; }
        public System.Windows.Input.ICommand ManageImageCapturesCommand { get; }

        private SimulatorManager simulator;

        public System.Action CloseAction { get; set; }

        /// <summary>
        /// OnNetlistItemCheckChanged raises this on entry and lowers it on exit. The tree list is
        /// rebuilt only when it is back at zero.
        /// </summary>
        private int refreshNetsTreeBlockDepth = 0;

        public HTMLReportWindowViewModel()
        {
            NetsListDataContext = new CheckBoxTreeListViewModel("Networks to Include");

            GenerateReportCommand = new PDNA.Common.RelayCommand(GenerateReportClick);
            ManageImageCapturesCommand = new PDNA.Common.RelayCommand(ManageImageCapturesClick);
        }

        public void Init(SimulatorManager simulator)
        {
            this.simulator = simulator;

            // These setter calls run before the PropertyChanged subscription, so they neither
            // write back to the settings nor rebuild the list yet.
            ArtworkImagery = simulator.Report.ReportSettings.NeedArtworkImagery;
            SystemLevelResults = simulator.Report.ReportSettings.NeedSystemLevelResults;
            NetworkResults = simulator.Report.ReportSettings.NeedNetworkResults;
            NetworkTopologyImage = simulator.Report.ReportSettings.NeedNetworkTopologyImage;
            DetailedAnalysisResults = simulator.Report.ReportSettings.NeedDetailedAnalysisResults;
            ImageCapturesWCaptions = simulator.Report.ReportSettings.NeedImageCapturesWCaptions;
            SimulationMessages = simulator.Report.ReportSettings.NeedSimulationMessages;

            // By default the report includes every network.
            foreach (var net in simulator.Networks)
            {
                networksToInclude.Add(net);
            }

            var topologyHelper = new NetworksVRMTree(simulator.VoltageRegulators, simulator.Networks);
            allNetworksWithLevel = topologyHelper.GetNetworksLevelsMap();

            FillNetsList();

            // This is subscribed last because the handler calls FillNetsList, which would
            // otherwise run before allNetworksWithLevel is set.
            this.PropertyChanged += OnPropertyChanged;
        }

        void FillNetsList()
        {
            List<CheckBoxTreeListViewModel.ItemData> items = new List<CheckBoxTreeListViewModel.ItemData>();
            foreach (var net in allNetworksWithLevel.Keys)
            {
                // The check state comes from networksToInclude. The level is passed minus one, so
                // a network mapped to level 2 is passed 1.
                var item = new CheckBoxTreeListViewModel.ItemData(
                  net,
                  net.Name, 
                  networksToInclude.Contains(net),
                  allNetworksWithLevel[net] - 1,
                  OnNetlistItemCheckChanged);

                items.Add(item);
            }

            NetsListDataContext.FillList(items);
        }

        void OnNetlistItemCheckChanged(CheckBoxTreeListViewModel.ItemData item, bool? newState)
        {
            refreshNetsTreeBlockDepth++;

            // A null, indeterminate state leaves the list unchanged. The Contains guards keep a
            // network from being added twice or removed when it is absent.
            if (newState != null)
            {
                if (newState == true)
                {
                    if (!networksToInclude.Contains(item.ContentObject as NetworkModel))
                        networksToInclude.Add(item.ContentObject as NetworkModel);
                }
                else
                {
                    if (networksToInclude.Contains(item.ContentObject as NetworkModel))
                        networksToInclude.Remove(item.ContentObject as NetworkModel);
                }
            }

            refreshNetsTreeBlockDepth--;
            if (refreshNetsTreeBlockDepth == 0)
            {
                // The rebuild derives every row's check state again from networksToInclude.
                FillNetsList();
            }
        }

        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any raised property change writes all seven flags back to the settings at once, not
            // just the flag that changed.
            UpdateSettingsFromView();
        }

        void UpdateSettingsFromView()
        {
            simulator.Report.ReportSettings.NeedArtworkImagery = ArtworkImagery;
            simulator.Report.ReportSettings.NeedSystemLevelResults = SystemLevelResults;
            simulator.Report.ReportSettings.NeedNetworkResults = NetworkResults;
            simulator.Report.ReportSettings.NeedNetworkTopologyImage = NetworkTopologyImage;
            simulator.Report.ReportSettings.NeedDetailedAnalysisResults = DetailedAnalysisResults;
            simulator.Report.ReportSettings.NeedImageCapturesWCaptions = ImageCapturesWCaptions;
            simulator.Report.ReportSettings.NeedSimulationMessages = SimulationMessages;

            FillNetsList();
        }

        void ManageImageCapturesClick()
        {
            // With no stored images, the user gets an error dialog and the management window is
            // never opened.
            if (simulator.Report.ImagesHelper.StoredImages.Count == 0)
            {
                Melnotro.Controls.Wpf.MessageBox.Show(
                            "No images stored!",
                            "No images stored!",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                return;
            }

            var manageImagesWindow = new ManageImageCapturesWindow();
            (manageImagesWindow.DataContext as ManageImageCapturesWindowViewModel).Init(simulator, () => { }, null);
            manageImagesWindow.ShowDialog();
        }

        void GenerateReportClick()
        {
            // The simulator is null until Init runs, so the command does nothing before then.
            if (simulator == null) return;

            // The report is saved with the networks currently checked, then its folder is opened,
            // then the window closes through CloseAction.
            simulator.Report.Save(networksToInclude);
            simulator.Report.OpenInFolder();

            if (CloseAction != null)
                CloseAction();
        }
    }
}
