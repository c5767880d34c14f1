/*
 * Builds parameter view models in three layers. The non-generic base holds a static preference
 * list of common parameter names. The generic base turns the full parameter list into
 * VisibleParameters, which holds every parameter when expanded and a cached short list of the most
 * relevant ones when collapsed, and offers clipboard copy commands. ParametersViewModel fills
 * Parameters from a dictionary, stores the expanded state in a shared appearance object and can
 * append dynamic parameters. VisibleParameters is rebuilt when it is read, and only if IsExpanded
 * changed since the last rebuild or a rebuild was forced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    public class ParametersViewModel : ParametersViewModelBase<ParameterViewModel>
    {
        private ExportOperationViewModelBase exportOperation = ExportOperationViewModelBase.Empty;
        protected readonly SharedAppearanceViewModel SharedAppearance;
        /// <summary>
        /// The filter uses StartsWith, which is case-sensitive, so any key beginning with
        /// "Footprint" is dropped, and that first entry already covers the other three.
        /// </summary>
        private static readonly HashSet<string> excludedParametersPrefixes = new HashSet<string>(new[] { "Footprint", "FootprintName", "FootprintDescription", "FootprintRevisionID" });

        public ICommand StartDragDropCommand { get; protected set; }

        public ICommand ResetFavoriteSettingsCommand { get; private set; }

        public ICommand LibraryHealthAnalyticDetailShowCommand { get; }

        /// <summary>
        /// This constructor creates no commands and leaves Parameters unset. The derived class must
        /// assign Parameters before CanExpand or VisibleParameters is read, because both use it
        /// directly.
        /// </summary>
        protected ParametersViewModel(SharedAppearanceViewModel sharedAppearance)
        {
            SharedAppearance = sharedAppearance ?? throw new ArgumentNullException(nameof(sharedAppearance));
        }

        public ParametersViewModel(IReadOnlyDictionary<string, string> parameters, SharedAppearanceViewModel sharedAppearance)
        {
            SharedAppearance = sharedAppearance ?? throw new ArgumentNullException(nameof(sharedAppearance));
            ResetFavoriteSettingsCommand = new SimpleCommand(ResetFavoriteSettings);
            LibraryHealthAnalyticDetailShowCommand = new SimpleCommand(() => { Dxp.Classes.Analytics.TrackServerScopeFeature("ComponentSearch", "Component.Health.OpenDetails.CmpPanel"); });
            // The keys come from a dictionary, so names are unique before they are sorted
            // case-insensitively.
            Parameters = parameters
                .Where(param => !excludedParametersPrefixes.Any(name => param.Key.StartsWith(name)))
                .Select(CreateParameter)
                .OrderBy(param => param.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        protected virtual void ResetFavoriteSettings()
        {

        }

        protected virtual ParameterViewModel CreateParameter(KeyValuePair<string, string> param) => new ParameterViewModel(param.Key, param.Value, SharedAppearance);

        public ExportOperationViewModelBase ExportOperation
        {
            get => exportOperation;
            set => Set(ref exportOperation, value);
        }

        List<ParameterViewModel> dynamicParameters;

        public List<ParameterViewModel> DynamicParameters
        {
            get => dynamicParameters;
            protected set
            {
                // A real change clears the cached short list and the remembered expanded state,
                // then notifies VisibleParameters, so the next read rebuilds it with the new list.
                if (Set(ref dynamicParameters, value))
                {
                    ForceRedrawVisibleParameters();
                }
            }
        }

        /// <summary>
        /// Dynamic parameters are added after the regular ones only when the list is non-empty.
        /// Otherwise the base collection is returned unchanged.
        /// </summary>
        protected override IReadOnlyCollection<ParameterViewModel> GetAllParameters()
        {
            var preferred = base.GetAllParameters();
            return dynamicParameters?.Count > 0
                ? preferred.Concat(dynamicParameters).ToList()
                : preferred;
        }


        /// <summary>
        /// The expanded state lives in SharedAppearance, so it is shared by every holder of the
        /// same instance. When favourites are disabled, which is the default here, no forced update
        /// happens. The VisibleParameters notification makes the getter rebuild, because IsExpanded
        /// no longer matches the remembered value.
        /// </summary>
        public override bool IsExpanded
        {
            get => SharedAppearance.ParametersExpanded;
            set
            {
                if (SharedAppearance.ParametersExpanded == value) return;

                SharedAppearance.ParametersExpanded = value;
                if (IsFavoriteEnabled)
                {
                    UpdateVisibleParameters(forceUpdate: true);
                }
                OnPropertyChanged(nameof(IsExpanded));
                OnPropertyChanged(nameof(VisibleParameters));
            }
        }

        public virtual bool IsFavoriteEnabled => false;

        /// <summary>
        /// True only when at least two parameters are marked as favourites.
        /// </summary>
        public bool MultipleFavoriteParameterRemaining => this.Parameters.Count(p => p.IsFavorite) > 1;
    }

    public abstract class ParametersViewModelBase : NotifyPropertyChangedBase
    {
        /// <summary>
        /// A null value here means GetMostRelevantParameters uses the static PreferredParameters
        /// list.
        /// </summary>
        public virtual ListOfPreferences SpecificPrefferedParameters => null;

        protected ParametersViewModelBase()
        {
        }

        public static ListOfPreferences PreferredParameters { get; } =
            new ListOfPreferences(new[]
            {
                    "Power", "Value*", "Resistance", "Res", "Capacitance", "Cap", "Cap_*", "Case*", "Package", "Tolerance*", "RoHC*", "Lead*", "Note*", "PN", "MPN", "Part Number", "PartNumber", "Footprint", "Footprint1", "Description"
            });
    }

    public abstract class ParametersViewModelBase<T> : ParametersViewModelBase
        where T : INamedParameter,
                  IClipboardData
    {
        /// <summary>
        /// This is the maximum number of parameters in the collapsed short list.
        /// </summary>
        protected const int ParametersShownLimit = 5;

        private readonly ObservableCollectionEx<T> visibleParameters;
        /// <summary>
        /// These are exact, case-sensitive names that are never shown, in either the expanded or
        /// the collapsed view.
        /// </summary>
        private static readonly HashSet<string> ExcludedToDisplay = new HashSet<string>
        {
            "AppType",
            "Item ID",
            "Revision",
            "Revision ID",
            "Revision State",
            "Server",
            "SubmitDate",
            "ReleaseDate"
        };

        /// <summary>
        /// This is null until the first rebuild, so the first read of VisibleParameters always
        /// builds the list.
        /// </summary>
        private bool? isExpandedPreviousValue;

        public abstract bool IsExpanded { get; set; }

        private IList<T> ShortListCached { get; set; }

        public ObservableCollection<T> SelectedItems { get; } = new ObservableCollection<T>();
        public virtual ObservableCollectionEx<Edp.UI.Controls.ComponentHealth.ComponentIssuesInfo> ComponentIssues { get; } = new ObservableCollectionEx<Edp.UI.Controls.ComponentHealth.ComponentIssuesInfo>();

        protected ParametersViewModelBase()
        {
            // Copy all uses Parameters only, so it includes names hidden by ExcludedToDisplay and
            // leaves out dynamic parameters.
            CopyAllToClipboardCommand = new SimpleCommand(() => CopyToClipboard(Parameters));
            CopySelectedToClipboardCommand = new SimpleCommand(() => CopyToClipboard(SelectedItems));
            visibleParameters = new ObservableCollectionEx<T>();
        }

        public bool CanExpand => Parameters.Any();

        /// <summary>
        /// Reading this property can rebuild the collection, so each notification for it works as a
        /// refresh request.
        /// </summary>
        public ObservableCollectionEx<T> VisibleParameters
        {
            get
            {
                UpdateVisibleParameters();
                return visibleParameters;
            }
        }

        public List<T> Parameters { get; protected set; }

        public ICommand CopySelectedToClipboardCommand { get; }
        public ICommand CopyAllToClipboardCommand { get; }
        public virtual bool HasIssues { get; protected set; }

        /// <summary>
        /// For example, the first collapsed read builds and caches the top five and remembers
        /// false, and a second collapsed read returns early. Expanding adds every displayable
        /// parameter. Collapsing again reuses the cached short list until a forced update clears
        /// it.
        /// </summary>
        public void UpdateVisibleParameters(bool forceUpdate = false)
        {
            if (forceUpdate)
            {
                ShortListCached = null;
            }
            else if (isExpandedPreviousValue == IsExpanded)
            {
                return;
            }
            // Clearing and refilling happen inside the collection's change-suppression block.
            using (visibleParameters.DeclareSuppressChangeEventsBlock())
            {
                visibleParameters.Clear();
                var displayingParameters = GetDisplayingParameters();
                var parametersToAdd = IsExpanded
                    ? displayingParameters
                    : (ShortListCached ??= GetMostRelevantParameters(displayingParameters.ToList(), ParametersShownLimit));
                visibleParameters.AddRange(parametersToAdd);
            }

            isExpandedPreviousValue = IsExpanded;
        }

        /// <summary>
        /// Parameters whose names are treated as unit parameters are also hidden.
        /// </summary>
        private IEnumerable<T> GetDisplayingParameters() => GetAllParameters().Where(x => !ExcludedToDisplay.Contains(x.Name) && !Utils.ParameterUnitUtils.IsUnitParameter(x.Name));

        protected void ForceRedrawVisibleParameters()
        {
            this.isExpandedPreviousValue = null;
            ShortListCached = null;
            OnPropertyChanged(nameof(VisibleParameters));
        }

        protected virtual IReadOnlyCollection<T> GetAllParameters() => this.Parameters;

        /// <summary>
        /// This asks the preference list for up to count parameters, matched by Name.
        /// </summary>
        protected virtual IList<T> GetMostRelevantParameters(IReadOnlyCollection<T> parameters, int count) => (this.SpecificPrefferedParameters ?? PreferredParameters).GetFirst(count, parameters, p => p.Name, true).ToList();

        private void CopyToClipboard(IEnumerable<T> parameters)
        {
            // Lines are sorted by name, ignoring case, whatever order the source uses, and joined
            // with the platform newline.
            var clipboardLines = parameters.OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase).Select(item => item.GetClipboardData());
            Clipboard.SetDataObject(string.Join(Environment.NewLine, clipboardLines));
        }
    }
}
