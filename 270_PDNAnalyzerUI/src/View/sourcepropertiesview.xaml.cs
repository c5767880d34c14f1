/*
 * UserControl whose code-behind does nothing but load its XAML; any layout and bindings are
 * defined in the markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View
{
    [SuppressMessage("MicrosoftCodeAnalysis", "VSTHRD100", Justification = "Reviewed")]
    public partial class SourcePropertiesView : UserControl
    {
        public SourcePropertiesView()
        {
            InitializeComponent();
        }
    }
}
