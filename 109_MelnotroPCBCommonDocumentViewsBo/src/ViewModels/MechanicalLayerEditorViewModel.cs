/*
 * Keeps an editable copy of a mechanical layer's name, kind and layer number. Initialize loads
 * them from a MechanicalLayerViewModel and ApplyChanges writes them back. Two injected predicates
 * check layer numbers, and GetIsChanged reports a change only while IsValid holds. Choosing a kind
 * replaces the name with the kind's description while the name still looks automatic. Initialize
 * must run first.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.Pcb.Common.Helpers;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class MechanicalLayerEditorViewModel : LayerEditorViewModel
    {
        private MechanicalLayerViewModel layer;
        private Predicate<int> layerNumberValidationAccess;
        /// <summary>
        /// Both predicates return true for an acceptable number. The messages in ValidateProperty
        /// treat the first as an in-use check and the second as a range check.
        /// </summary>
        private Predicate<int> layerNumberValidationAvailable;

        private TMechanicalLayerKind mechLayerKind;
        private bool isNameChanged;
        private bool isForced;
        private int layerNumber;

        public bool IsDefaultName
        {
            get { return LayerName == LayerNameGeneratorHelper.GetLayerDefaultName(layer.ShortName); }
        }

        public TMechanicalLayerKind MechLayerKind
        {
            get { return mechLayerKind; }
            set
            {
                // The name follows the new kind only if it looks automatic now and was automatic
                // when loaded; mlUndefined never renames.
                if (IsDefaultName || LayerName == LayerKindHelper.GetMechanicalLayerKindDescription(MechLayerKind))
                {
                    if (value != TMechanicalLayerKind.mlUndefined && !isNameChanged)
                    {
                        LayerName = LayerKindHelper.GetMechanicalLayerKindDescription(value);
                    }
                }

                mechLayerKind = value;
                RaisePropertyChanged("MechLayerKind");
                RaisePropertyChanged("IsChanged");
            }
        }

        public int LayerNumber
        {
            get { return layerNumber; }
            set
            {
                // This setter does not validate; IsValid changes only when ValidateProperty is
                // called for LayerNumber.
                layerNumber = value;
                RaisePropertyChanged("LayerNumber");
                RaisePropertyChanged("IsChanged");
            }
        }

        public ObservableCollectionEx<MechanicalLayerKindLookupItem> AvailableMechLayerKinds { get; private set; }

        public void Initialize(MechanicalLayerViewModel mechLayer,
                               ObservableCollectionEx<MechanicalLayerKindLookupItem> availableMechLayerKinds,
                               Predicate<int> validationAccessible, Predicate<int> validationAvailability, bool forceChanged = false)
        {
            layer = mechLayer;
            LayerName = layer.Name;
            LayerNumber = layer.LayerNumber;
            // The kind is loaded through the field so that the loaded name is kept as it is.
            mechLayerKind = layer.MechLayerKind;
            RaisePropertyChanged("MechLayerKind");
            RaisePropertyChanged("IsChanged");
            AvailableMechLayerKinds = availableMechLayerKinds;
            layerNumberValidationAccess = validationAccessible;
            layerNumberValidationAvailable = validationAvailability;
            isForced = forceChanged;
            isNameChanged = layer.Name != LayerNameGeneratorHelper.GetLayerDefaultName(layer.ShortName);

            RestrictEdit = LayerKindHelper.IsViaStructureKind(layer.MechLayerKind);
        }

        protected override bool GetIsChanged()
        {
            if (layer.Name != LayerName || LayerNumber != layer.LayerNumber || MechLayerKind != layer.MechLayerKind || isForced)
            {
                if (IsValid)
                {
                    return true;
                }
            }

            return false;
        }

        protected override string ValidateProperty(string propertyName)
        {
            if (propertyName == "LayerNumber")
            {
                // The in-use check runs first and its message wins. The range check runs only when
                // the first passes, so IsValid ends true only if both accept the number.
                IsValid = layerNumberValidationAccess(LayerNumber);

                if (!IsValid)
                {
                    return "Layer number already exist";
                }

                IsValid = layerNumberValidationAvailable(LayerNumber);

                if (!IsValid)
                {
                    return string.Format("Layer number should range from 1 to {0}", 1024);
                }
            }

            return null;
        }

        public void ApplyChanges(MechanicalLayerViewModel mechLayer)
        {
            // The kind is applied before the name, because setting MechLayerKind on the layer can
            // replace its name; the editor's name then overwrites that. The number comes last, so
            // the kind setter's default-name test still uses the old short name.
            ApplyChangesNameAndKind(mechLayer);
            ApplyChangesLayerNumber(mechLayer);
        }

        public void ApplyChangesLayerNumber(MechanicalLayerViewModel mechLayer)
        {
            if (mechLayer.LayerNumber != LayerNumber)
            {
                // The number is stored by rewriting the short name as text; for example,
                // LayerNumber 7 sets ShortName to "7".
                mechLayer.ShortName = LayerNumber.ToString();
            }
        }

        public void ApplyChangesNameAndKind(MechanicalLayerViewModel mechLayer)
        {
            if (mechLayer.MechLayerKind != MechLayerKind)
            {
                mechLayer.MechLayerKind = MechLayerKind;
            }

            if (mechLayer.Name != LayerName)
            {
                mechLayer.Name = LayerName;
            }
        }
    }
}
