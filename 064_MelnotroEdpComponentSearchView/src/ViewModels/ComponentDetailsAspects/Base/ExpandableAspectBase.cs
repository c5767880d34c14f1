/*
 * Adds an expand state to an aspect. The selection is refreshed on every available update, but the
 * subclass loading in UpdateInternalAsync runs only while the aspect is expanded. Changing
 * IsExpanded hands UpdateAsync to SetAndRunTask, and Mode is passed as null.
 */
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base
{
    public abstract class ExpandableAspectBase : AspectBase
    {
        private bool isExpanded;
        
        protected ExpandableAspectBase(ISelectedComponentsProvider provider)
            : base(provider, null)
        {
            isExpanded = false;
        }

        public abstract string Header { get; }

        public bool IsExpanded
        {
            get => isExpanded;
            set => SetAndRunTask(ref isExpanded, value, UpdateAsync);
        }

        public override Task UpdateAsync()
        {
            if (!IsAvailable)
            {
                return Task.FromResult(false);
            }

            UpdateSelection();
            if (!IsExpanded)
            {
                return Task.FromResult(false);
            }

            return UpdateInternalAsync();
        }

        /// <summary>
        /// The runtime type name, for example "DatasheetsAspect" for that subclass.
        /// </summary>
        public string GetAspectTypeName()
        {
            return GetType().Name;
        }
    }
}
