/*
 * Presents one alternative part, either from an internal AlternativePart or from an external
 * provider's PartAlternative, with commands to open it in a browser or MPS and to copy it. Both
 * public constructors chain to a private one that wires the commands and the two navigation
 * options, and then each fills the fields its source provides. The photo is fetched through an
 * image cache whose callback raises a change notification on the application dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Alternatives;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Alternatives.ViewModels
{
    public class AlternativeViewModel : NotifyPropertyChangedBase
    {
        public string DetailsUrl { get; }

        public string ImageUrl { get; }
        public Uri ImageUri { get; }

        /// <summary>
        /// Each read calls the cache with a callback that raises PropertyChanged for Photo on the
        /// UI dispatcher, which makes bindings read the property again from the cache. If ImageUri
        /// stays null because the URL was not absolute, null is passed through.
        /// </summary>
        public ImageSource Photo => CachedImages.FromUrlAsync(this.ImageUri, () =>
                                                                   {
                                                                       Dispatcher.Invoke(() => this.OnPropertyChanged(nameof(Photo)));
                                                                   });
        public string PhotoTooltip { get; }

        public string PartNumber { get; }
        public string Manufacturer { get; }

        public double ConfidenceRate { get; }

        public bool IsExternal { get; }

        public string CrossType { get; }

        public string CrossTypeShort { get; }

        public string Comments { get; }

        public string CompatibilityRatingTooltip { get; }

        public Uri ExternalDataProviderIconUrl { get; }

        public string ExternalDataProviderName { get; }

        public string PartPageUrl { get; }

        public ICommand NavigateCommand { get; }
        public ICommand CopyToClipboardCommand { get; }
        public ICommand OpenInMPSCommand { get; }

        #region Constructor

        /// <summary>
        /// Shared by both public constructors. It sets the identity fields, and it builds the
        /// commands before NavigateToPartOptions because the options hold references to those
        /// commands.
        /// </summary>
        private AlternativeViewModel(string partNumber, string manufacturer)
        {
            this.NavigateCommand = new SimpleCommand(this.Navigate);
            this.CopyToClipboardCommand = new SimpleCommand(this.CopyToClipboard);
            this.OpenInMPSCommand = new SimpleCommand(this.OpenInMPS);

            this.PartNumber = partNumber;
            this.Manufacturer = manufacturer;

            this.NavigateToPartOptions = new List<NavigateOption>
            {
                new NavigateOption(Melnotro.SupplyChain.Views.Properties.Strings.OpenInMPS, null, this.OpenInMPSCommand),
                new NavigateOption(Melnotro.SupplyChain.Views.Properties.Strings.OpenInOctopart, null, this.NavigateCommand)
            };
        }

        public AlternativeViewModel(AlternativePart data) :
            this(data.PartNumber, data.Manufacturer)
        {
            this.ImageUrl = data.ImageUrl;
            // ImageUri is set only for an absolute URL. A relative or empty ImageUrl leaves it
            // null while ImageUrl keeps the raw string.
            if (Uri.TryCreate(this.ImageUrl, UriKind.Absolute, out var uri))
            {
                this.ImageUri = uri;
            }
            this.PhotoTooltip = DatasheetTooltipHelper.GetTooltip(this.ImageUri);
            this.ConfidenceRate = data.ConfidenceRate;
            this.DetailsUrl = data.DetailsUrl;
        }

        /// <summary>
        /// Marks the instance as external and keeps the provider's icon and name. DetailsUrl is
        /// never set on this path, so navigation builds its URL from manufacturer and part number.
        /// </summary>
        public AlternativeViewModel(PartAlternative data, Uri externalDataProviderIconUrl, string externalDataProviderName) :
            this(data.Mpn, data.ManufacturerName)
        {
            this.IsExternal = true;
            this.ExternalDataProviderIconUrl = externalDataProviderIconUrl;
            this.ExternalDataProviderName = externalDataProviderName;

            this.ImageUrl = data.ImageUrl;
            if (Uri.TryCreate(this.ImageUrl, UriKind.Absolute, out var uri))
            {
                this.ImageUri = uri;
            }
            this.PartPageUrl = data.PartPageUrl;
            this.PhotoTooltip = DatasheetTooltipHelper.GetTooltip(this.ImageUri);
            this.ConfidenceRate = data.CompatibilityRating;
            this.CrossType = data.CrossType;
            this.CrossTypeShort = data.CrossTypeShort;
            this.Comments = data.Comments;
            // Joins cross type and comments with a blank line between them. For example, "Direct"
            // and "Pin compatible" give "Direct", two newlines, then "Pin compatible". Only
            // comments gives the comments, only a cross type gives the cross type, and neither
            // gives null.
            this.CompatibilityRatingTooltip =
                string.IsNullOrEmpty(data.Comments) ? string.IsNullOrEmpty(data.CrossType) ? null : data.CrossType :
                string.IsNullOrEmpty(data.CrossType) ? data.Comments : data.CrossType + Environment.NewLine + Environment.NewLine + data.Comments;
        }

        #endregion

        #region Action handlers

        /// <summary>
        /// When there is no DetailsUrl, a URL is built from manufacturer and part number. Otherwise
        /// UTM parameters are added to the DetailsUrl supplied by the internal data.
        /// </summary>
        private string GetOctopartUrl()
        {
            if (string.IsNullOrEmpty(this.DetailsUrl))
            {
                return Melnotro.SupplyChain.Views.OctopartApi.GetOctopartUrl(this.Manufacturer, this.PartNumber);
            }
            return Melnotro.SupplyChain.Views.OctopartApi.AddUtmParameters(this.DetailsUrl, "melnotro_designer", "melnotro_designer_mps");
        }

        private void Navigate()
        {
            // The action is recorded for analytics before the browser is opened.
            Melnotro.Edp.PartSearch.Views.Common.PartSearchAnalytics.TrackAction(Melnotro.Edp.PartSearch.Views.Common.PartSearchAnalytics.ActionType.AlternativeNavigate);

            Melnotro.SupplyChain.Views.Helpers.UriUtils.NavigateUrl(this.GetOctopartUrl());
        }

        private void CopyToClipboard()
        {
            // The clipboard text is the part number, a space, then the manufacturer, for example
            // "ABC123 Acme".
            Clipboard.SetDataObject($"{this.PartNumber} {this.Manufacturer}");
        }

        public List<NavigateOption> NavigateToPartOptions { get; }


        private void OpenInMPS()
        {
            PartExtraDataHelper.OpenInMPS(Edp.PartSearch.Views.Common.DxpCommandSender.Instance, PartNumber, Manufacturer);
        }


        /// <summary>
        /// Initialized when the type is first used, so that first use must happen while
        /// Application.Current is set.
        /// </summary>
        private static readonly Dispatcher Dispatcher = Application.Current.Dispatcher;

        #endregion
    }
}
