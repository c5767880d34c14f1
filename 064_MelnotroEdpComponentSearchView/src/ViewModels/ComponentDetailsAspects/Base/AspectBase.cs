/*
 * Base for a component-details aspect: it reads the current selection from an
 * ISelectedComponentsProvider. It keeps that selection as SelectedComponent, the
 * SelectedComponents collection and a pair of compared items. UpdateAsync skips all work when
 * IsAvailable is false. Otherwise it refreshes the selection first and then calls the subclass's
 * UpdateInternalAsync, so subclasses see fresh selection properties. IsAvailable and IsApplicable
 * both start true.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Interfaces;
using Melnotro.Edp.Search.Common.View.ViewModels;
using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base
{
    public abstract class AspectBase : NotifyPropertyChangedBase, IAspect
    {
        private readonly ISelectedComponentsProvider provider;
        private bool isAvailable = true;
        private bool isApplicable = true;
        private ComponentViewModel selectedComponent;
        private ComponentViewModel comparedItem1;
        private ComponentViewModel comparedItem2;

        /// <summary>
        /// Created once and only refilled, so bindings keep the same instance.
        /// </summary>
        public ObservableCollectionEx<ComponentViewModel> SelectedComponents { get; } = new ObservableCollectionEx<ComponentViewModel>();

        protected AspectBase(ISelectedComponentsProvider provider, ModeSelectionViewModel mode)
        {
            this.provider = provider;
            Mode = mode;
        }

        public bool IsApplicable
        {
            get => isApplicable;
            set => Set(ref isApplicable, value);
        }

        public ModeSelectionViewModel Mode { get; }

        protected IEnumerable<ComponentViewModel> GetSelectedComponents()
        {
            return provider.GetSelectedComponents();
        }

        protected ComponentViewModel GetSelectedComponent()
        {
            return provider.GetSelectedComponent();
        }

        public ComponentViewModel SelectedComponent
        {
            get => selectedComponent;
            set => Set(ref selectedComponent, value);
        }

        public ComponentViewModel ComparedItem1
        {
            get => comparedItem1;
            set => Set(ref comparedItem1, value);
        }

        public ComponentViewModel ComparedItem2
        {
            get => comparedItem2;
            set => Set(ref comparedItem2, value);
        }

        public virtual Task UpdateAsync()
        {
            if (!IsAvailable)
            {
                // The completed task means the work was skipped; selection properties keep their
                // old values.
                return Task.FromResult(false);
            }

            UpdateSelection();
            return UpdateInternalAsync();
        }

        protected abstract Task UpdateInternalAsync();

        public bool IsAvailable
        {
            get => isAvailable;
            set => Set(ref isAvailable, value);
        }

        protected void UpdateSelection()
        {
            SelectedComponent = GetSelectedComponent();
            SelectedComponents.ReplaceAllSuppressChangeEvents(GetSelectedComponents());
            // With two or more selected, the first and last are compared; for A, B, C the pair is
            // A and C, and B is left out. With zero or one selected, both compared items are
            // cleared.
            if (SelectedComponents.Count > 1)
            {
                ComparedItem1 = SelectedComponents.First();
                ComparedItem2 = SelectedComponents.Last();
            }
            else
            {
                ComparedItem1 = null;
                ComparedItem2 = null;
            }
        }
    }
}
