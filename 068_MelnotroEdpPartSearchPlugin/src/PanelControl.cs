using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using RT_ClientServerInterface;

namespace Melnotro.Edp.PartSearch.Plugin
{
    /// <summary>
    /// The Manufacturer Part Search panel's window: 069's search view over the module's view model,
    /// put on the window when the host creates it; searches and compares go to the view model.
    /// </summary>
    internal sealed class PanelControl : ServerPanelForm
    {
        private readonly PartSearchViewModel viewModel;
        private IServerView serverView;
        private Control host;

        public PanelControl(PartSearchViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public IServerView ServerView => serverView;

        public void SetServerView(IServerView view) => serverView = view;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (host == null)
            {
                host = new ElementHost { Dock = DockStyle.Fill, Child = new Melnotro.Edp.PartSearch.Views.PartSearch.PartSearch { DataContext = viewModel } };
                Controls.Add(host);
            }
        }

        /// <summary>Searches the keyword (the filters reset first when asked).</summary>
        public void Search(string keyword, bool resetFilters) => viewModel.Search(keyword, resetFilters);

        /// <summary>Compares the parts the text lists (one "MPN Manufacturer" a line).</summary>
        public void Compare(string parts) => _ = viewModel.Compare(parts);

        /// <summary>The host shuts down: the search view leaves the window.</summary>
        public void UnloadContent()
        {
            Controls.Clear();
            host?.Dispose();
            host = null;
        }
    }
}
