/*
 * Presents the report export options and the networks to include, mirroring an
 * IExportReportSettings object. The constructor loads each flag from those settings. Each Include
 * setter writes a changed value back to the same settings object, so edits land there at once with
 * no separate save step. One SaveReportNetworkItem is built per network, and when there are
 * several, their check-box changes are watched so that the last checked network cannot be
 * unchecked.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.ViewModels.ViewModelItems;
using System;
using System.Linq;

namespace PDNAnalyzer.UI.ViewModels
{
    public class SaveReportSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared settings object that the Include setters write through to, so whoever passed it
        /// in sees each change on this same instance.
        /// </summary>
        private readonly IExportReportSettings exportReportSettings;
        private bool includeAnalyzerGlobalSettings;
        private bool includeLayerStackup;
        private bool includeHeatmapForCurrentDensity;
        private bool includeHeatmapForVoltageDrop;
        private bool includeSystemLevelResults;
        private bool includeNetworkResults;
        private bool includeDetailedAnalysisResults;
        private bool isMultiNetworkReport;
        private SaveReportNetworkItem[] saveReportNetworkItems;

        /// <summary>
        /// The networks are a params array, so passing none gives an empty item list, and passing
        /// one gives a single-network report.
        /// </summary>
        public SaveReportSettingsViewModel(IExportReportSettings exportReportSettings, params INetworkDataModel[] networks)
        {
            this.exportReportSettings = exportReportSettings;

            IncludeAnalyzerGlobalSettings = exportReportSettings.IncludeAnalyzerGlobalSettings;
            IncludeLayerStackup = exportReportSettings.IncludeLayerStackup;
            includeHeatmapForCurrentDensity = exportReportSettings.IncludeHeatmapForCurrentDensity;
            IncludeHeatmapForVoltageDrop = exportReportSettings.IncludeHeatmapForVoltageDrop;
            includeSystemLevelResults = exportReportSettings.IncludeSystemLevelResults;
            includeNetworkResults = exportReportSettings.IncludeNetworkResults;
            includeDetailedAnalysisResults = exportReportSettings.IncludeDetailedAnalysisResults;
            
            // This flag decides below whether check-box handling is wired up. With a single
            // network its item is never disabled by this class.
            IsMultiNetworkReport = networks.Length > 1;

            SaveReportNetworkItems = networks.Select(network => new SaveReportNetworkItem(network)).ToArray();

            if (IsMultiNetworkReport)
            {
                foreach (SaveReportNetworkItem saveReportNetworkItem in SaveReportNetworkItems)
                {
                    // Only wired for several networks, since with a single network there is no
                    // other item to keep checked.
                    saveReportNetworkItem.IsCheckedChanged += SaveReportNetworkItemOnIsCheckedChanged;
                }
            }
        }

        public bool IncludeAnalyzerGlobalSettings 
        {
            get => includeAnalyzerGlobalSettings;
            set
            {
                // Set's result gates the write-back, so only a value that Set reports as a change
                // reaches the settings object.
                if (Set(ref includeAnalyzerGlobalSettings, value))
                {
                    exportReportSettings.IncludeAnalyzerGlobalSettings = value;
                }
            }
        }
        public bool IncludeLayerStackup 
        { 
            get => includeLayerStackup;
            set
            {
                if (Set(ref includeLayerStackup, value))
                {
                    exportReportSettings.IncludeLayerStackup = value;
                }
            }
        }
        public bool IncludeHeatmapForCurrentDensity 
        { 
            get => includeHeatmapForCurrentDensity;
            set
            {
                if (Set(ref includeHeatmapForCurrentDensity, value))
                {
                    exportReportSettings.IncludeHeatmapForCurrentDensity = value;
                }
            }
        }
        public bool IncludeHeatmapForVoltageDrop 
        { 
            get => includeHeatmapForVoltageDrop;
            set
            {
                if (Set(ref includeHeatmapForVoltageDrop, value))
                {
                    exportReportSettings.IncludeHeatmapForVoltageDrop = value;
                }
            }
        }
        public bool IncludeSystemLevelResults 
        { 
            get => includeSystemLevelResults;
            set
            {
                if (Set(ref includeSystemLevelResults, value))
                {
                    exportReportSettings.IncludeSystemLevelResults = value;
                }
            }
        }
        public bool IncludeNetworkResults 
        { 
            get => includeNetworkResults;
            set
            {
                if (Set(ref includeNetworkResults, value))
                {
                    exportReportSettings.IncludeNetworkResults = value;
                }
            }
        }
        public bool IncludeDetailedAnalysisResults 
        {
            get => includeDetailedAnalysisResults;
            set
            {
                if (Set(ref includeDetailedAnalysisResults, value))
                {
                    exportReportSettings.IncludeDetailedAnalysisResults = value;
                }
            }
        }
        public bool IsMultiNetworkReport
        {
            get => isMultiNetworkReport;
            set => Set(ref isMultiNetworkReport, value);
        }

        public SaveReportNetworkItem[] SaveReportNetworkItems
        {
            get => saveReportNetworkItems;
            set => Set(ref saveReportNetworkItems, value);
        }

        /// <summary>
        /// Recomputes the state from every item instead of using sender or value, so it works
        /// whichever item changed. With exactly one item checked, that item is disabled so the
        /// report cannot be left with no network. For example, with three networks, unchecking two
        /// leaves a count of 1 and locks the remaining one. Checking another makes the count 2, and
        /// all three are enabled again. With zero or several checked, every item is enabled.
        /// </summary>
        private void SaveReportNetworkItemOnIsCheckedChanged(object sender, bool value)
        {
            var checkedCount = SaveReportNetworkItems.Count(networkItem => networkItem.IsChecked);
            if (checkedCount == 1)
            {
                // This finds the same single checked item that was counted above.
                var item = SaveReportNetworkItems.FirstOrDefault(networkItem => networkItem.IsChecked);
                if (item != null)
                {
                    item.IsEnabled = false;
                    return;
                }
            }

            foreach (var saveReportNetworkItem in SaveReportNetworkItems)
            {
                saveReportNetworkItem.IsEnabled = true;
            }
        }
    }
}
