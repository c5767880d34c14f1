/*
 * Resizes two grid rows, each with a splitter row beneath it, as their expanders open and close.
 * Collapsing a row saves its current height, shrinks it to fit its header and hides its splitter.
 * Expanding restores the saved height, or a default height if none is saved. The constructor shows
 * both rows, so each starts at its default height.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View
{
    public partial class InspectorGeneralSettingsView : UserControl
    {
        private const double DefaultViolationsRowHeight = 515;
        private const double MinViolationsRowHeight = 140;
        private const double DefaultProbesRowHeight = 250;
        private const double MinProbesRowHeight = 105;

        private const double MinHeaderRowHeight = 20;
        private const double GridSplitterRowHeight = 8;

        /// <summary>
        /// Zero means no height has been saved yet, so the Show methods fall back to the defaults.
        /// </summary>
        private double violationsRowHeight;
        private double probesRowHeight;

        public InspectorGeneralSettingsView()
        {
            InitializeComponent();
            ShowViolationsRow();
            ShowProbesRow();
        }

        private void ViolationsExpander_OnExpanded(object sender, RoutedEventArgs e)
            => ShowViolationsRow();

        private void ViolationsExpander_OnCollapsed(object sender, RoutedEventArgs e)
        {
            HideViolationsRow();
        }

        private void ShowViolationsRow()
        {
            // Before any collapse the field is 0, so the row gets 515. If it is collapsed at 300,
            // that height is saved and expanding sets 300 again.
            ViolationsRowDefinition.Height = new GridLength(violationsRowHeight != 0
              ? violationsRowHeight
              : DefaultViolationsRowHeight);
            ViolationsRowDefinition.MinHeight = MinViolationsRowHeight;
            ViolationsSplitterDefinition.Height = new GridLength(GridSplitterRowHeight);
        }

        private void HideViolationsRow()
        {
            // This must be read before the Auto assignment below; afterward the row height is Auto
            // and the expanded height is lost.
            violationsRowHeight = ViolationsRowDefinition.Height.Value;
            ViolationsRowDefinition.Height = GridLength.Auto;
            ViolationsRowDefinition.MinHeight = MinHeaderRowHeight;
            // A zero-height row hides the splitter while the row is collapsed.
            ViolationsSplitterDefinition.Height = new GridLength(0);
        }

        private void ProbesExpander_OnExpanded(object sender, RoutedEventArgs e)
            => ShowProbesRow();

        private void ProbesExpander_OnCollapsed(object sender, RoutedEventArgs e)
        {
            HideProbesRow();
        }

        /// <summary>
        /// Uses the same scheme as the violations row, with a 250 default and a 105 minimum.
        /// </summary>
        private void ShowProbesRow()
        {
            ProbesRowDefinition.Height = new GridLength(probesRowHeight != 0
                ? probesRowHeight
                : DefaultProbesRowHeight);
            ProbesRowDefinition.MinHeight = MinProbesRowHeight;
            ProbesSplitterDefinition.Height = new GridLength(GridSplitterRowHeight);
        }

        private void HideProbesRow()
        {
            probesRowHeight = ProbesRowDefinition.Height.Value;
            ProbesRowDefinition.Height = GridLength.Auto;
            ProbesRowDefinition.MinHeight = MinHeaderRowHeight;
            ProbesSplitterDefinition.Height = new GridLength(0);
        }
    }
}
