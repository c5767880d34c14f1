using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.SupplyChain.Views.ViewModels
{
    /// <summary>
    /// One manufacturer part row of a supply view: the part's identity, picture, lifecycle, stock,
    /// price and ranks, and the commands to open, edit and remove it. Derived rows give
    /// the price, the user's rank and the edit and remove actions.
    /// </summary>
    public abstract class ManufacturerPartBaseViewModel : NotifyPropertyChangedBase
    {
        protected ManufacturerPartBaseViewModel()
        {
            NavigateToPartCommand = new SimpleCommand(NavigateToPart);
            RemoveSolutionCommand = new SimpleCommand(RemoveSolution);
            EditSolutionCommand = new SimpleCommand(EditSolution);
        }

        public string ManufacturerName { get; protected set; }
        public string MPN { get; protected set; }
        public string Description { get; protected set; }
        public string ProviderGuid { get; protected set; }
        public string ProductPictureUrl { get; protected set; }
        public LifecycleStatusViewModel LifecycleStatus { get; protected set; }
        public long TotalStockValue { get; protected set; }
        public uint SystemRank { get; protected set; }
        public RiskLevel SupplyChainRisk { get; protected set; }
        public abstract AttentionedValue DisplayPrice { get; }

        public string DatasheetUrl { get; protected set; }
        public string DatasheetToolTip { get; protected set; }

        /// <summary>
        /// The quantity the design needs, shown beside the stock; none by default.
        /// </summary>
        public virtual int? Required => null;

        public virtual bool IsEditingAvailable => false;

        /// <summary>
        /// The user's rank of the part; a change is announced for the view.
        /// </summary>
        public int Rank
        {
            get => UserRank;
            set
            {
                UserRank = value;
                RaisePropertyChanged();
            }
        }

        protected abstract int UserRank { get; set; }

        public ICommand NavigateToPartCommand { get; }
        public ICommand RemoveSolutionCommand { get; }
        public ICommand EditSolutionCommand { get; }

        protected abstract void RemoveSolution();
        protected abstract void EditSolution();

        /// <summary>
        /// Opens the part's Octopart page.
        /// </summary>
        protected virtual void NavigateToPart()
        {
            UriUtils.NavigateUrl(OctopartApi.GetOctopartUrl(ManufacturerName, MPN));
        }
    }
}
