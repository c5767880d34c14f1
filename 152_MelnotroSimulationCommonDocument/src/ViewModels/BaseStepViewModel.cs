/*
 * Holds the state shared by every simulation step view model: whether the step is active, whether
 * it is enabled and whether it was ever opened. When IsActive becomes true, the step is marked as
 * opened and StepActivated is raised. The callback also tells bindings to re-read the abstract
 * StepStatus. A helper returns a grouped default view of a list for derived steps to bind to.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels
{
    public abstract class BaseStepViewModel : NotifyPropertyChangedBase, ISimulationStep
    {
        public abstract string StepName { get; }
        public abstract StepStatus StepStatus { get; }

        /// <summary>
        /// The activated step itself is passed as the event data, so handlers get it without
        /// casting the sender.
        /// </summary>
        public event EventHandler<BaseStepViewModel> StepActivated;

        private bool isActive;
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                SetAndRun(ref isActive, value, OnActiveStepChanged);
            }
        }

        /// <summary>
        /// Set on activation and never cleared in this class, so it records that the step has been
        /// shown at least once.
        /// </summary>
        public bool WasOpened { get; set; }

        private bool isEnabled = true;

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                Set(ref isEnabled, value);
            }
        }

        private void OnActiveStepChanged()
        {
            if (isActive)
            {
                WasOpened = true;
                OnStepActivated(this);
            }
            // Raised on deactivation as well as activation, so bindings to the abstract StepStatus
            // re-read it after every active-state callback.
            OnPropertyChanged(nameof(StepStatus));
        }

        /// <summary>
        /// Returns the shared default view of the list, so any grouping added here shows in every
        /// binding that uses that default view; each call adds its groups after those already
        /// present.
        /// </summary>
        protected ICollectionView GetCollectionView(IList collection, params string[] groups)
        {
            var collectionView = CollectionViewSource.GetDefaultView(collection);
            if (groups != null)
            {
                foreach (var groupName in groups)
                {
                    collectionView.GroupDescriptions.Add(new PropertyGroupDescription(groupName));
                }
            }
            return collectionView;
        }

        private void OnStepActivated(BaseStepViewModel e)
        {
            StepActivated?.Invoke(this, e);
        }
    }
}
