using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.SCH.ServerViews.Collectors;
using Melnotro.SCH.ServerViews.Models;
using RT_ClientServerInterface;

namespace Melnotro.SCH.ServerViews.ViewModels
{
    /// <summary>
    /// The system design dashboard of the focused document: the functional blocks and interfaces of
    /// its project's system design (EsdCollector), collected again whenever the focused document
    /// changes, a compile finishes or a block's sheets were chosen. A row is in context when one of
    /// its implementing documents is the focused one; the rows' expanded state is kept across
    /// collections.
    /// </summary>
    public class ElectronicsSystemDesignDashboardViewModel : NotifyPropertyChangedBase
    {
        private readonly Dictionary<string, bool> hierarchySource = new Dictionary<string, bool>();
        private IServerDocument activeDocument;

        public IReadOnlyList<FunctionalBlock> FunctionalBlocks { get; private set; } = new List<FunctionalBlock>();

        public IReadOnlyList<Interface> Interfaces { get; private set; } = new List<Interface>();

        /// <summary>
        /// Null: no document is focused, and the dashboard is empty.
        /// </summary>
        public void SetActiveDocument(IServerDocument document)
        {
            activeDocument = document;
            Refresh();
        }

        public void Refresh()
        {
            var collector = new EsdCollector(activeDocument, IsInContext, hierarchySource);
            FunctionalBlocks = collector.CollectFunctionalBlock().ToList();
            Interfaces = collector.CollectInterfaces().ToList();
            OnPropertyChanged(nameof(FunctionalBlocks));
            OnPropertyChanged(nameof(Interfaces));
        }

        /// <summary>
        /// A block's sheets were chosen in its row: the design's assignments are read again.
        /// </summary>
        public void SelectedSheetComboClosed(object sender, EventArgs e)
        {
            Refresh();
        }

        private bool IsInContext(IReadOnlyList<string> implementingDocuments)
        {
            var path = activeDocument?.GetFileName();
            return !string.IsNullOrEmpty(path) && implementingDocuments.Contains(path, StringComparer.OrdinalIgnoreCase);
        }
    }
}
