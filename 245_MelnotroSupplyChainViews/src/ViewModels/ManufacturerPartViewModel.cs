using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.SupplyChain.Views.ViewModels
{
    /// <summary>
    /// The common view of a manufacturer part (search results, component details, supplier
    /// links): its photo, number, manufacturer, datasheet, lifecycle, supply summary and the
    /// pages it can be opened at; opening goes through the host's command sender.
    /// </summary>
    public abstract class ManufacturerPartViewModel : NotifyPropertyChangedBase
    {
        private readonly IDxpCommandSender commandSender;
        private string datasheetUrl;
        private string datasheetToolTip;
        private LifecycleStatusViewModel lifecycleStatus;
        private int solutionCount;
        private long? totalStockValue;
        private MoneyValue? priceValue;

        protected ManufacturerPartViewModel(IDxpCommandSender commandSender)
        {
            this.commandSender = commandSender;
            OpenUrlCommand = new RelayCommand<string>(OpenUrl, url => !string.IsNullOrEmpty(url));
            NavigateToDatasheetCommand = new RelayCommand<object>(_ => OpenUrl(DatasheetUrl), _ => !string.IsNullOrEmpty(DatasheetUrl));
        }

        /// <summary>Opens the part's datasheet (while it has one).</summary>
        public ICommand NavigateToDatasheetCommand { get; }

        /// <summary>Whether the row lists the supplier part numbers' links (set by the lists that show them).</summary>
        public bool ShowSpnLinks { get; set; }

        /// <summary>The part's picture from its URL (none without a valid absolute URL).</summary>
        public ImageSource ProductPicture =>
            Uri.TryCreate(ProductPictureUrl, UriKind.Absolute, out var uri) ? new BitmapImage(uri) : null;

        /// <summary>The part's key: its manufacturer and part number.</summary>
        public ManufacturerPartKey GetPartKey() => new ManufacturerPartKey(ManufacturerName, MPN);

        public string ProductPictureUrl { get; set; }

        public string MPN { get; set; }

        public string ManufacturerName { get; set; }

        public string Description { get; set; }

        public PartSourceType PartSourceType { get; set; }

        public string DetailsUrl { get; set; }

        /// <summary>Tells the part's pages which place of the program the visit came from.</summary>
        public string UtmContent { get; set; }

        public bool CanEditRank { get; set; } = true;

        public ExtraParametersViewModel Parameters { get; set; }

        public string DatasheetUrl
        {
            get => datasheetUrl;
            set => Set(ref datasheetUrl, value);
        }

        public string DatasheetToolTip
        {
            get => datasheetToolTip;
            set => Set(ref datasheetToolTip, value);
        }

        public LifecycleStatusViewModel LifecycleStatus
        {
            get => lifecycleStatus;
            set => Set(ref lifecycleStatus, value);
        }

        public int SolutionCount
        {
            get => solutionCount;
            set => Set(ref solutionCount, value);
        }

        public long? TotalStockValue
        {
            get => totalStockValue;
            set => Set(ref totalStockValue, value);
        }

        public string TotalStock => TotalStockValue?.ToString("N0") ?? "-";

        public MoneyValue? PriceValue
        {
            get => priceValue;
            set => Set(ref priceValue, value);
        }

        public string DisplayPrice => PriceValue is { } price ? $"{price.Amount:0.#####} {price.CurrencyCode}".Trim() : "-";

        public virtual bool IsSupplyInfoShown { get; set; }

        /// <summary>Whether the row has supply information to show; a row that holds supplier parts says so.</summary>
        public virtual bool CanShowSupplyInfo => false;

        /// <summary>How the row's rank is kept; the rank the system holds for the part (a part choice's) by default.</summary>
        public virtual RankMode RankMode => RankMode.System;

        public virtual int Rank
        {
            get => SystemRank;
            set => SystemRank = value;
        }

        public virtual bool CanClearRank => false;

        protected virtual int SystemRank { get; set; }

        public ICommand OpenUrlCommand { get; }

        /// <summary>The part's details page, and its overview page when extra data gave one.</summary>
        public List<NavigateOption> NavigateToPartOptions
        {
            get
            {
                var options = new List<NavigateOption>();
                if (!string.IsNullOrEmpty(DetailsUrl))
                {
                    options.Add(new NavigateOption("Part Details", DetailsUrl, OpenUrlCommand));
                }

                var overview = Parameters?.ExtraData?.OverviewUrl;
                if (!string.IsNullOrEmpty(overview))
                {
                    options.Add(new NavigateOption("Part Overview", overview, OpenUrlCommand));
                }

                return options;
            }
        }

        private void OpenUrl(string url)
        {
            commandSender.SendDxpCommand("Client:OpenDocument",
                $"FileName={OctopartApi.AddUtmParameters(url, OctopartApi.c_melnotro_designer, UtmContent)}");
        }
    }
}
