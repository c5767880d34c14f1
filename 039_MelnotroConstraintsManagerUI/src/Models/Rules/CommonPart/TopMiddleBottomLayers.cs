/*
 * Represents one Top, Middle or Bottom layer choice of a rule as a selectable item. It maps the
 * layer name to a design-layer scope and adds that scope to, or removes it from, the rule's
 * current scope parts. On construction it subscribes to property-change messages from the editing
 * service's document and sets IsSelected from whether the rule already holds the matching scope.
 * The select command and DeselectLayer then keep the rule's scope parts in step with IsSelected.
 */
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart
{
    public class TopMiddleBottomLayers : NotifyPropertyChangedBase, ILayers
    {
        public TopMiddleBottomLayers(BaseRule rule, int order, string layerName, Abstractions.IEditingService editingService)
        {
            this.rule = rule;
            this.Order = order;
            this.LayerName = layerName;
            this.editingService = editingService;

            // With a null editing service, no listener is registered.
            editingService?.DocumentContext.AddListener<Melnotro.Infrastructure.Commands.Messages.IObjectPropertiesChangeMessage>(this, this.NotifyPropertyChanged);

            CheckIsSelected();
        }

        private void NotifyPropertyChanged(Melnotro.Infrastructure.Commands.Messages.IObjectPropertiesChangeMessage message)
        {
            // Re-raises every changed property name in the message as PropertyChanged on this
            // object, whether or not it names a member here.
            foreach (var prop in Melnotro.Infrastructure.Commands.Messages.ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
            {
                this.RaisePropertyChanged(prop);
            }
        }

        private readonly Abstractions.IEditingService editingService;
        private readonly BaseRule rule;

        private System.Windows.Input.ICommand selectLayerCommand;

        public int Order { get; }

        public uint LayerId { get; }

        public string LayerName { get; }
        public uint LayerColor { get; }

        private bool isSelected;

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        /// <summary>
        /// Created on first access and cached in selectLayerCommand.
        /// </summary>
        public System.Windows.Input.ICommand SelectLayerCommand => selectLayerCommand ?? (selectLayerCommand = new RelayCommand<object>(this.OnSelectLayerCommandExecute));

        /// <summary>
        /// Reads IsSelected when the command runs: true adds the layer's scope to the rule and
        /// false removes it. The command therefore acts on whatever IsSelected holds at that moment
        /// rather than toggling it.
        /// </summary>
        private void OnSelectLayerCommandExecute(object obj)
        {
            if (IsSelected)
            {
                AddScope();
            }
            else
            {
                RemoveScope();
            }
        }

        /// <summary>
        /// Acts only when the layer is selected, removing the scope first and then clearing
        /// IsSelected; an already deselected layer is left alone.
        /// </summary>
        public void DeselectLayer()
        {
            if (IsSelected)
            {
                RemoveScope();
                IsSelected = false;
            }
        }

        /// <summary>
        /// Maps "Top", "Middle" and "Bottom" to the design-layer scopes named "OnTopLayer", "OnMid"
        /// and "OnBottomLayer". Any other layer name, or a scope name with no match, returns null.
        /// </summary>
        public Abstractions.DataModel.IScopeData GetCurrentScope()
        {
            Abstractions.DataModel.IScopeData scopeData = null;
            switch (LayerName)
            {
                case "Top":
                    scopeData = editingService.Document.AvailableScopes[Abstractions.DataModel.ScopeType.DesignLayer].FirstOrDefault(p => p.Name == "OnTopLayer");
                    break;
                case "Middle":
                    scopeData = editingService.Document.AvailableScopes[Abstractions.DataModel.ScopeType.DesignLayer].FirstOrDefault(p => p.Name == "OnMid");
                    break;
                case "Bottom":
                    scopeData = editingService.Document.AvailableScopes[Abstractions.DataModel.ScopeType.DesignLayer].FirstOrDefault(p => p.Name == "OnBottomLayer");
                    break;
            }

            return scopeData;
        }

        /// <summary>
        /// Uses the same name mapping as GetCurrentScope but checks the rule's current scope parts
        /// instead; an unknown layer name leaves the item unselected.
        /// </summary>
        public void CheckIsSelected()
        {
            var isSelected = false;
            switch (LayerName)
            {
                case "Top":
                    isSelected = rule.CurrentDataScopeParts.IsContainsScopeData(Abstractions.DataModel.ScopeType.DesignLayer, "OnTopLayer");
                    break;
                case "Middle":
                    isSelected = rule.CurrentDataScopeParts.IsContainsScopeData(Abstractions.DataModel.ScopeType.DesignLayer, "OnMid");
                    break;
                case "Bottom":
                    isSelected = rule.CurrentDataScopeParts.IsContainsScopeData(Abstractions.DataModel.ScopeType.DesignLayer, "OnBottomLayer");
                    break;
            }
            
            // Assigns through the property so that Set can notify bindings.
            this.IsSelected = isSelected;
        }

        /// <summary>
        /// Passes whatever GetCurrentScope returns to the rule, including null for an unknown layer
        /// name.
        /// </summary>
        public void AddScope()
        {
            var scopeData = GetCurrentScope();

            rule.AddCurrentDataScopePart(scopeData);
        }

        private void RemoveScope()
        {
            var scopeData = GetCurrentScope();

            rule.RemoveCurrentDataScopePart(scopeData);
        }
    }
}
