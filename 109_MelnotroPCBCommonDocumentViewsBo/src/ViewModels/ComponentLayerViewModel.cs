/*
 * Wraps one component layer model, which holds a top side and a bottom side, in a view model for
 * the layer tree. The constructor builds a top and a bottom view model from the model's two sides,
 * and most properties read through them. The getters derive a combined name and a display name
 * from those two sides. Renames and pair kind changes are written to both sides, each between a
 * true and a false IgnoreUpdateLayersNotificationMessage. Equality, CanSetModel and SetModel are
 * all keyed on the Ids of the two side models, so a refreshed model can be swapped in without
 * rebuilding the view models.
 */
using System.Collections.Generic;
using DevExpress.Mvvm;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using Melnotro.Pcb.Common.Helpers;
using JetBrains.Annotations;
using System.Linq;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    /// <summary>
    /// View model for mechanical layer pair or component layer
    /// </summary>
    public class ComponentLayerViewModel : Infra.NotifyPropertyBase, ILayerTreeItem, ILayerTreeItemEditor, ISupportsModelChangeViewModel<ComponentLayerModel>
    {
        readonly IMessenger messenger;
        readonly BoardConfigurationViewModel configViewModel;
        private readonly TopLayerViewModel top;
        private readonly BottomLayerViewModel bottom;
        private ComponentLayerModel model;
        private bool inEditMode;

        internal ComponentLayerModel Model { get { return model; } }

        /// <summary>
        /// Information about the type of a mechanical layer pair
        /// </summary>
        public MechanicalLayerPairModel MechanicalModel
        {
            get
            {
                // Returns null when the wrapped model is a plain component layer model rather than
                // a mechanical pair.
                return model as MechanicalLayerPairModel;
            }
        }

        public ComponentLayerViewModel(BoardConfigurationViewModel configViewModel,
            [NotNull] ComponentLayerModel model,
            [NotNull] IMessenger messenger)
        {
            
            this.configViewModel = configViewModel;
            this.model = model;
            this.messenger = messenger;
            
            // The two side view models are created once and kept; SetModel later feeds them new
            // side models instead of replacing them.
            top = new TopLayerViewModel(model.Top, messenger);
            bottom = new BottomLayerViewModel(model.Bottom, messenger);
        }

        public TopLayerViewModel Top
        {
            get
            {
                return top;
            }
            set
            {
                if (value != null)
                {
                    model.Top = value.Model;
                }

                RaisePropertyChanged("Top");
            }
        }

        public BottomLayerViewModel Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                if (value != null)
                {
                    model.Bottom = value.Model;
                }

                RaisePropertyChanged("Bottom");
            }
        }

        public bool CanChangeVisibility => model.CanChangeVisibility;

        public bool IsCoverlayPair => model.IsCoverlayPair;

        public bool IsEditable
        {
            get
            {
                // Only mechanical pairs can be edited, and not those whose kind is top only,
                // bottom only or board; InEditMode and IsReadOnly follow from this.
                return model is MechanicalLayerPairModel &&
                    PairKind != RT_PCB.TMechanicalLayerPairKind.eComponentLayersPairKindTopOnly &&
                    PairKind != RT_PCB.TMechanicalLayerPairKind.eComponentLayersPairKindBottomOnly &&
                    PairKind != RT_PCB.TMechanicalLayerPairKind.eComponentLayersPairKindBoard;
            }
        }

        public bool IsReadOnly { get { return !IsEditable; } }

        public bool IsNameDefined
        {
            get
            {
                // True only when both sides carry a qualifier and their unqualified names match,
                // meaning the pair shares one base name.
                return
                    Top.HasQualifier &&
                    Bottom.HasQualifier &&
                    Top.NameWithoutQualifier == Bottom.NameWithoutQualifier;
            }
        }

        public string ViewName
        {
            get
            {
                // Mechanical kinds show the bare name; other kinds append their description,
                // unless the name already equals it. For example, name "Assembly" with a kind
                // whose description is "D" shows "Assembly (D)", while name "D" shows just "D".
                return PairKind == RT_PCB.TMechanicalLayerPairKind.eComponentLayersPairKindMechanical
                    ? Name
                    : LayerKindHelper.GetLayerPairKindDescription(PairKind, false) == Name
                        ? Name
                        : Name + " (" + LayerKindHelper.GetLayerPairKindDescription(PairKind, false) + ")";
            }
        }

        public string Name
        {
            get
            {
                // Tried in order: the shared base name, then whichever side is not empty, and then
                // both full names joined, so "A" and "B" give "A/B".
                if (IsNameDefined)
                    return Top.NameWithoutQualifier;

                if (Top.IsEmptyModel)
                    return Bottom.Name;
                
                if (Bottom.IsEmptyModel)
                    return Top.Name;

                return Top.Name + @"/" + Bottom.Name;
            }
            set
            {
                // Both sides get the same base name, which keeps IsNameDefined true afterwards.
                // Only ViewName is raised here.
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                Top.NameWithoutQualifier = value;
                Bottom.NameWithoutQualifier = value;
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("ViewName");
            }
        }

        public RT_PCB.TMechanicalLayerPairKind PairKind
        {
            get
            {
                return model.PairKind;
            }
            set
            {
                messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                // Both sides are renamed only when the pair has no shared name or still carries
                // the old kind's description, so a name the user chose is kept. This test must run
                // before model.PairKind is overwritten, because it reads the old kind. Mechanical
                // kinds are never renamed.
                if (!IsNameDefined || Top.NameWithoutQualifier == LayerKindHelper.GetLayerPairKindDescription(model.PairKind, false))
                {
                    //second condition might not be covered because 'electrical' layer kinds usually are not called by their names
                    if (value != RT_PCB.TMechanicalLayerPairKind.eComponentLayersPairKindMechanical)
                    {
                        Top.NameWithoutQualifier = LayerKindHelper.GetLayerPairKindDescription(value, isUpperCase: true);
                        Bottom.NameWithoutQualifier = LayerKindHelper.GetLayerPairKindDescription(value, isUpperCase: true);
                    }
                }

                model.PairKind = value;

                messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));

                // Lets the board configuration recompute which pair kinds remain available now
                // that this pair's kind has changed.
                configViewModel.UpdateAvailableLayerPairKinds(null);
                RaisePropertyChanged("ViewName");
            }
        }

        public string LayerPairKindName
        {
            get
            {
                // Null when no entry in AllLayerPairKinds matches the current kind.
                return configViewModel.AllLayerPairKinds.FirstOrDefault(x => x.PairKind == model.PairKind)?.PairKindName;
            }
        }

        public string SourceName => model.SourceName;

        public string SourceIdentity => model.SourceIdentity;


        public override bool Equals(object obj)
        {
            ComponentLayerViewModel componentLayerVM = obj as ComponentLayerViewModel;

            if (componentLayerVM == null) return false;

            // Two view models are equal when they wrap the same top and bottom layer Ids.
            // GetHashCode hashes the same two Ids, so the two stay consistent.
            return Top.Model.Id == componentLayerVM.Top.Model.Id && Bottom.Model.Id == componentLayerVM.Bottom.Model.Id;
        }

        public override int GetHashCode()
        {
            return (Top.Model.Id, Bottom.Model.Id).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public void Update()
        {
            top.Update();
            bottom.Update();
        }

        public bool InEditMode
        {
            // The stored flag is masked, so a read-only pair always reports false whatever was
            // set.
            get { return !IsReadOnly && inEditMode; }
            set
            {
                inEditMode = value;
                RaisePropertyChanged("InEditMode");
            }
        }

        public string DisplayableTextForSearch => Name;

        public bool CanSetModel(ComponentLayerModel newModel)
        {
            // A new model is accepted only if its sides carry the same Ids as the current side
            // models, which keeps Equals and GetHashCode stable across SetModel.
            return newModel.Top.Id == Top.ModelId && newModel.Bottom.Id == Bottom.ModelId;
        }

        public void SetModel(ComponentLayerModel newModel, bool notifyPropertiesChanged = false)
        {
            // The model is replaced first, so that properties read during the side updates or
            // RaiseAllPropertiesChanged see the new model.
            model = newModel;
            top.SetModel(newModel.Top, notifyPropertiesChanged);
            bottom.SetModel(newModel.Bottom, notifyPropertiesChanged);

            if (notifyPropertiesChanged)
            {
                RaiseAllPropertiesChanged();
            }
        }
    }

    /// <summary>
    /// Tags each tree adapter with the kind of layer collection it exposes.
    /// </summary>
    public enum CollectionType
    {
        ComponentLayer,
        MechanicalLayer,
        OtherLayer,
        SignalLayer
    }

    /// <summary>
    /// Base for the adapters that present a layer collection as one tree node. Subclasses set
    /// Layers and CollectionType in their constructors. The default
    /// RaiseAggregatedPropertiesChanged does nothing and is overridden where a node has aggregated
    /// state.
    /// </summary>
    public abstract class LayerCollectionTreeAdapter : Infra.NotifyPropertyBase, ILayerCollectionTreeItem
    {
        public CollectionType CollectionType { get; protected set; }
        public IEnumerable<ILayerTreeItem> Layers { get; protected set; }

        public virtual void RaiseAggregatedPropertiesChanged()
        {
        }
    }
}
