/*
 * Wraps a sub-assembly record as a tree node. On right-click, it asks the "MultiBoardAssembly"
 * server module's GUI manager to show the "MNMBAMenu" popup at the current screen mouse position.
 */
using Melnotro.OptionsPages.Service.Models.MultiboardAssembly;
using Basic;
using DXP;
using RT_ClientServerInterface;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly
{
    public class MultiboardSubAssemblyViewModel : MultiboardAssemblyTreeItemViewModelBase<MultiboardSubAssemblyData>
    {
        private readonly IClient client;

        public MultiboardSubAssemblyViewModel(MultiboardSubAssemblyData dataModel) : base(dataModel)
        {
            // The client is fetched once, when the node is created, and reused for every
            // right-click.
            client = GlobalVars.Client.GetServerModuleByName("MultiBoardAssembly").GetClient();
        }

        public override string Caption
        {
            get => DataModel.Name;
            set
            {
                DataModel.Name = value;
                OnPropertyChanged(nameof(Caption));
            }
        }
        
        protected override void ExecuteMouseRightButtonDown()
        {
            // Uses the WinForms screen-coordinate cursor position, because the popup is placed in
            // screen coordinates rather than relative to the WPF element.
            var pos = System.Windows.Forms.Control.MousePosition;
            // The null-conditional calls mean nothing is shown if either the client or its GUI
            // manager is missing.
            client?.GetGUIManager()?.ShowTreeAsPopupAt("MNMBAMenu", new TPoint() { X = pos.X, Y = pos.Y });
        }
    }
}
