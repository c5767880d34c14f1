/*
 * Right-hand part of the top panel as a UserControl; its code-behind only loads XAML-defined
 * content.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View
{
    [SuppressMessage("MicrosoftCodeAnalysis", "VSTHRD100", Justification = "Reviewed")]
    public partial class PDNTopPanelRightPart : UserControl
    {
        public PDNTopPanelRightPart()
        {
            InitializeComponent();
        }
    }

}
