/*
 * Builds the BOM issues view, hands its host panel to the view model, and creates the browser
 * before asking it to navigate.
 */
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Melnotro.Altimade.UI.Infrastructure.Extensions;
using Melnotro.Altimade.UI.ViewModels;

namespace Melnotro.Altimade.UI.Views
{
    public partial class BomIssuesView
    {
        public BomIssuesView(BomIssuesViewModel viewModel)
        {
            InitializeComponent();
            viewModel.InitializeComponents(this.WebAppHostPanel);
            viewModel.Initialize(null);
        }
    }
}
