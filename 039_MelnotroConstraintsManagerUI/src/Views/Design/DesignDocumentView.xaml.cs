/*
 * Backs a WPF user control whose constructor only loads its XAML markup; the class holds no state
 * and handles no events.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;
using DevExpress.Xpf.Data;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Design;

public partial class DesignDocumentView : UserControl
{
    public DesignDocumentView()
    {
        InitializeComponent();
    }
}
