/*
 * Builds the parameter list shown for one manufacturer part: the part's own parameters plus
 * manufacturer, part number and category entries. Each entry is flagged when its name is in the
 * grouping's "Most Relevant" group, and the list is sorted by name, ignoring case. External
 * parameters from an extra-data source are merged in or cleared through the two public handlers,
 * and supplier-link messages on the default messenger replace DynamicParameters. The
 * GetMostRelevantParameters override combines a preference-limited set of manufacturer parameters
 * with the extra parameters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.Messages;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using DevExpress.Mvvm;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using System;
using System.ComponentModel;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Parameters.ViewModels
{
    /// <summary>
    /// ViewModel of part parameters.
    /// </summary>
    public class ParametersViewModel : Search.Common.View.ViewModels.Parameters.ParametersViewModel
    {
        private const string MostRelevantGroup = "Most Relevant";
        private IMessenger Messenger { get; }

        /// <summary>
        /// Constructs parameter view model.
        /// </summary>
        /// <param name="part">Part information.</param>
        /// <param name="grouping">Parameter grouping.</param>
        /// <param name="sharedAppearance">Shared appearance.</param>
        public ParametersViewModel(ManufacturerPart part, ParameterGrouping grouping, ICommand startDragDropCommand, SharedAppearanceViewModel sharedAppearance, PartExtraDataViewModel extraDataHandler)
            : base(sharedAppearance)
        {
            this.Messenger = Common.Messenger.DefaultMessenger;
            this.StartDragDropCommand = startDragDropCommand;
            // The three special entries follow the part's own parameters, and a missing category
            // gives an empty value instead of null.
            var parameters = new List<Parameter>(part.Parameters)
            {
                new SpecialParameter(SpecialParameter.SpecialParameterKind.Manufacturer, part.Manufacturer),
                new SpecialParameter(SpecialParameter.SpecialParameterKind.PartNumber, part.PartNumber),
                new SpecialParameter(SpecialParameter.SpecialParameterKind.Category, part.Category?.Name ?? string.Empty)
            };
            // ToList runs the lazy ParseParameters iterator once, so the later RemoveAll and
            // AddRange calls work on a concrete list.
            this.Parameters = ParseParameters(parameters, grouping).OrderBy(parameter => parameter.Name, StringComparer.OrdinalIgnoreCase).ToList();
            this.Messenger.Register<SupplierLinkParametersChangedMessage>(this, this.OnSupplierLinkParametersChanged);

            this.ExtraData = extraDataHandler;
            // ExtraData has a private setter, so its change notification is raised by hand after
            // the assignment.
            this.RaisePropertyChanged(nameof(ExtraData));
        }


        /// <summary>
        /// Extra data of the part.
        /// </summary>
        public PartExtraDataViewModel ExtraData { get; private set; }

        public void OnPartExtraParametersAdded(object sender, ParametersAddedEventArgs e)
        {
            // Existing external entries that share an incoming ExternalParameterId are removed
            // first, so adding id 7 again replaces the old entry instead of duplicating it. New
            // entries are appended at the end rather than merged into the name order.
            this.Parameters.RemoveAll(parameter => parameter.IsExternal &&
                e.Parameters.Any(param => param.ExternalParameterId == parameter.ExternalParameterId));
            this.Parameters.AddRange(e.Parameters.Select(GetParameterViewModel));
            // The visible subset is refreshed through the base before VisibleParameters is raised.
            this.UpdateVisibleParameters(true);
            this.RaisePropertyChanged(nameof(this.VisibleParameters));
        }

        public void OnPartExtraParametersReset(object sender, EventArgs e)
        {
            // Only external entries are removed; the part's own parameters and the special
            // parameters stay.
            this.Parameters.RemoveAll(parameter => parameter.IsExternal);
            this.UpdateVisibleParameters(true);
            this.RaisePropertyChanged(nameof(this.VisibleParameters));
        }

        private void OnSupplierLinkParametersChanged(SupplierLinkParametersChangedMessage message)
        {
            // If the provider returns null, DynamicParameters becomes null rather than an empty
            // list.
            this.DynamicParameters = message.Provider.GetParameters()?.ToList();
        }

        private static IEnumerable<ParameterViewModel> ParseParameters(IList<Parameter> parameters, ParameterGrouping grouping)
        {
            // A null list yields nothing, though the constructor always passes a non-null list.
            if (parameters == null)
            {
                yield break;
            }

            // Without a "Most Relevant" group an empty list is used, so no parameter is flagged.
            if (!grouping.Groups.TryGetValue(MostRelevantGroup, out var mostRelevantNames))
            {
                mostRelevantNames = new List<string>();
            }

            foreach (var parameter in parameters)
            {
                var isMostRelevant = mostRelevantNames.Contains(parameter.Name);
                yield return new ParameterViewModel(parameter.Name, parameter.Value)
                {
                    IsMostRelevant = isMostRelevant
                };
            }
        }

       
        protected override IList<ParameterViewModel> GetMostRelevantParameters(IReadOnlyCollection<ParameterViewModel> parameters, int count)
        {
            // When a specific preference list is set, it takes priority over the general one.
            var preferences = SpecificPrefferedParameters ?? PreferredParameters;
            var manufacturerParameters = parameters.Where(parameter => !parameter.IsExternal);
            var extraParameters = parameters.GetSortedExtraParameters();
            // count limits only the non-external parameters; every extra parameter is appended
            // after them, so the result can be longer than count.
            var result = preferences.GetFirst(count, manufacturerParameters, p => p.Name, true).ToList();
            // Each extra parameter is mapped back to the instance already in the collection by its
            // external flag and case-insensitive name; when nothing matches, FirstOrDefault adds
            // null.
            result.AddRange(extraParameters.Select(parameter => GetParameterViewModel(parameters, parameter)));
            return result;
        }

        private ParameterViewModel GetParameterViewModel(IReadOnlyCollection<ParameterViewModel> parameters, ParameterBaseViewModel parameterBase)
        {
            return parameters.FirstOrDefault(parameter =>
                parameter.IsExternal == parameterBase.IsExternal &&
                string.Equals(parameter.Name, parameterBase.Name, StringComparison.OrdinalIgnoreCase));
        }


        private ParameterViewModel GetParameterViewModel(ParameterBaseViewModel parameterBase)
        {
            // Copies the external-data fields so the new entry keeps its source id, icon,
            // placeholder texts and document references; IsMostRelevant is not set here.
            var newParam = new ParameterViewModel(parameterBase.Name, parameterBase.Value)
            {
                IsExternal = parameterBase.IsExternal,
                ExternalParameterId = parameterBase.ExternalParameterId,
                ExternalDataProviderIconUrl = parameterBase.ExternalDataProviderIconUrl,
                ExtraDataPropertyNullValue = parameterBase.ExtraDataPropertyNullValue,
                ExtraDataPropertyNotFoundTooltip = parameterBase.ExtraDataPropertyNotFoundTooltip,
                DocumentReferences = parameterBase.DocumentReferences
            };

            return newParam;
        }
    }
}
