/*
 * Sets up the schematic server views module: its initialization first merges a global style
 * dictionary into the running application's resources. It then registers a System Design dashboard
 * panel, with a fresh view model, only when the product's system features report electronics
 * system design as available.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows;
using Melnotro.Views.Common;
using RT_ClientServerInterface;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.SCH.ServerViews.ViewModels;
using Melnotro.SCH.ServerViews.Views;

namespace Melnotro.SCH.ServerViews
{
    [ComVisible(true)]
    public class Entry : EntryServer
    {
        private const string ElectronicsSystemDesignDashboardID = "SchElectronicsSystemDesignDashboard";
        private const string ElectronicsSystemDesignDashboardTitle = "System Design";

        protected override void DoInit(IClient client, IServerModule server)
        {
            // Styles are merged before any panel is constructed, so they are already in the
            // application's resources when the panel loads.
            InitApplicationResources();

            // When the feature is unavailable, initialization ends with no panel registered.
            if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable())
            {
                var viewModel = new ElectronicsSystemDesignDashboardViewModel();
                RegisterPanel(new ElectronicsSystemDesignDashboardPanel(server, viewModel), ElectronicsSystemDesignDashboardID, ElectronicsSystemDesignDashboardTitle);

            }
        }

        private void InitApplicationResources() {
            // Each call appends another dictionary loaded from the assembly's component resource.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary {
                Source = new Uri("Melnotro.SCH.ServerViews;component/Styles/GlobalStyle.xaml", UriKind.RelativeOrAbsolute)
            });
        }
    }

    public class SchematicPanelBase : BasePanel
    {
        public SchematicPanelBase()
        {}
    }
}
