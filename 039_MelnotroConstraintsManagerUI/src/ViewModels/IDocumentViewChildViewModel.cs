/*
 * Contract for one child view of the main view. It is initialized with optional options, loads,
 * reloads and unloads its data, and reports loading state, display names, view type and selection.
 * It also carries search by column, a unit system with a change hook, and a sync flag with
 * ExecuteSync.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.Implementation.CrossProbe;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.Data.Dimensional;
using System.Windows.Input;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public interface IDocumentViewChildViewModel
    {
        /// <summary>
        /// options defaults to null, so callers may initialize without arguments.
        /// </summary>
        void Initialize(object options = null);

        string ViewDisplayName { get; }

        bool IsLoading { get; }

        bool IsLoaded { get; }

        SearchByColumnModel SearchByColumnModel { get; }

        string SearchColumnName { get; }

        ICommand CancelSearchByColumnCommand { get; }

        string SearchString { get; set; }

        ConstraintsViewType ViewType { get; }

        bool IsSelected { get; set; }

        UnitSystem UnitSystem { get; set; }

        string AnaliticDisplayName { get; }

        CrossProbeOptions CrossProbeOptions { get; }

        bool IsSyncRequired { get; }

        void ExecuteSync();

        void RefreshViewProperties();

        void NotifyViewSelected();

        void ChangeUnitSystem();

        void Reload();

        Abstractions.Integrations.IppIntegrations.ObjectType GetNotificationObjectType();

        void UnloadData();
    }
}
