/*
 * Tracks two server feature flags for component search and pushes the where-used flag into the
 * current details panel. UpdateFeatureInfo reads the lifecycle flag from the server user info.
 * UpdateAspectsAvailability checks the where-used feature, logs the outcome and sets
 * IsWhereUsedAspectAvailable. Its setter hands UpdateWhereUsedAvailability to SetAndRun, which
 * copies the value onto the current context's WhereUsedAspect.
 */
using Melnotro.Controls.Wpf;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// Represents component search feature supports by server
    /// </summary>
    public class ComponentSearchFeatureSupportViewModel : NotifyPropertyChangedBase
    {
        private readonly ComponentSearchViewModel componentSearchViewModel;

        private bool lifecycleFeatureSupported;
        private bool isWhereUsedAspectAvailable;

        /// <summary>
        /// Lifecycle feature is supported
        /// </summary>
        public bool LifecycleFeatureSupported
        {
            get => lifecycleFeatureSupported;
            set => Set(ref lifecycleFeatureSupported, value);
        }

        /// <summary>
        /// Where used aspect is available
        /// </summary>
        public bool IsWhereUsedAspectAvailable
        {
            get => isWhereUsedAspectAvailable;
            set => SetAndRun(ref isWhereUsedAspectAvailable, value, UpdateWhereUsedAvailability);
        }

        public ComponentSearchFeatureSupportViewModel(ComponentSearchViewModel componentSearchViewModel)
        {
            this.componentSearchViewModel = componentSearchViewModel;
        }

        /// <summary>
        /// Initialize featureSupportViewModel with required feature info
        /// </summary>
        public async void UpdateFeatureInfo()
        {
            // Task.FromResult wraps a synchronous call, and ConfigureAwait(true) resumes on the
            // captured context, so the property is set there. The flag is true only when user info
            // exists and FeatureAllowed returns true. Because the method is async void, the caller
            // cannot await it or catch its exceptions.
            LifecycleFeatureSupported = await Task.FromResult(EDP.Utils.GetDXPServerManager()?.GetUserInfo())
                .ConfigureAwait(true) is { } userInfo && userInfo.FeatureAllowed("Melnotro_AFS_Lifecycle") == true;
        }

        /// <summary>
        /// Update WhereUsedAspect availability after changinging IIS Client mode
        /// </summary>
        public void UpdateAspectsAvailability(Melnotro.Edp.Search.Common.Interfaces.ILogger log)
        {
            var userInfo = EDP.Utils.GetDXPServerManager()?.GetUserInfo();
            // A missing server manager or missing user info counts as unavailable.
            if (userInfo != null && userInfo.StrictFeatureAllowed("Melnotro_AFS_Component_WhereUsed"))
            {
                log.Info($"'Melnotro_AFS_Component_WhereUsed' feature is available.");
                IsWhereUsedAspectAvailable = true;
            }
            else
            {
                log.Info($"'Melnotro_AFS_Component_WhereUsed' feature is not available.");
                IsWhereUsedAspectAvailable = false;
            }
        }

        /// <summary>
        /// Notify WhereUsedAspect about feature changing
        /// </summary>
        public void UpdateWhereUsedAvailability()
        {
            // Nothing happens when the search view model or category context is null, or when the
            // details panel holds no WhereUsedAspect.
            var whereUsed = componentSearchViewModel?.CurrentCategoryContext?.SearchContextViewModel.ComponentDetailsViewModel.Aspects.OfType<ComponentDetailsAspects.WhereUsedAspect>().FirstOrDefault();

            if (whereUsed != null)
            {
                whereUsed.IsAvailable = IsWhereUsedAspectAvailable;
            }
        }
    }
}
