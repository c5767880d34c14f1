/*
 * WPF user control implementing ISVNRetiredView; its layout comes from the paired XAML markup.
 */
using Melnotro.VersionControl.Contracts.Interfaces.Views;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.VersionControl.Wpf.Views;

public partial class SVNRetiredView : UserControl, ISVNRetiredView
{
    #region Construciton
    public SVNRetiredView()
    {
        // Loads the XAML-defined child elements into this control.
        this.InitializeComponent();
    }
    #endregion
}
