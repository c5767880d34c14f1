/*
 * UserControl named ReportSettingsView whose code-behind only loads its XAML markup; all content
 * lives there.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View
{
    [SuppressMessage("MicrosoftCodeAnalysis", "VSTHRD100", Justification = "Reviewed")]
    public partial class ReportSettingsView : UserControl
    {
        public ReportSettingsView()
        {
            InitializeComponent();
        }
    }
}
