/*
 * Shows the text of a local simulation model file for the selected component when the Model
 * section is expanded. The text is read through SimModelFile from the component's SourcePath and
 * Name. The Name is kept as CurrentComponentDesignItemId.
 */
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;
using Melnotro.Edp.Search.Common.X2.SimModelSupport;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects
{
    internal class SimulationModelPreviewsAspect : ExpandableAspectBase
    {
        private string modelText;

        public override string Header => "Model";

        public string ModelText
        {
            get => modelText;
            private set
            {
                modelText = value;
                OnPropertyChanged(nameof(ModelText));
                // CurrentComponentDesignItemId raises no notice of its own; LoadModelText sets it
                // before ModelText is assigned, so this notice covers both.
                OnPropertyChanged(nameof(CurrentComponentDesignItemId));
            }
        }

        public string CurrentComponentDesignItemId { get; private set; }

        public SimulationModelPreviewsAspect(ISelectedComponentsProvider provider)
            : base(provider)
        {
        }

        protected override async Task UpdateInternalAsync()
        {
            ModelText = await LoadModelText();
        }

        private Task<string> LoadModelText()
        {
            var selectedComponent = GetSelectedComponent();

            if (selectedComponent != null)
            {
                var modelText = SimModelFile.ReadLocalSimModelContent(selectedComponent.Component.SourcePath, selectedComponent.Component.Name);
                CurrentComponentDesignItemId = selectedComponent.Component.Name;
                return Task.FromResult(modelText);
            }
            // With no selection the text becomes empty, while CurrentComponentDesignItemId keeps
            // its previous value.
            return Task.FromResult(string.Empty);
        }
    }
}
