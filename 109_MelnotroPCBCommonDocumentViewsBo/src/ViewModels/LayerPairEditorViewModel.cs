/*
 * Holds an editable copy of a layer pair's name, pair kind and top and bottom layer numbers.
 * Initialize loads them from a ComponentLayerViewModel and ApplyChanges writes them back. The
 * number setters run the injected validation delegate in both directions and store the combined
 * result in IsValid, and GetIsChanged needs IsValid before it reports a change. Changing the pair
 * kind can rename the pair to the kind's description while the name is still automatic. Initialize
 * must run before the other members, because they read the stored layer and delegate.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.Pcb.Common.Helpers;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class LayerPairEditorViewModel : LayerEditorViewModel
    {
        /// <summary>
        /// Checks current against the other number of the given pair, and returns false with a code
        /// in error when current is not acceptable.
        /// </summary>
        public delegate bool ValidationDelegate(int current, int other, ComponentLayerViewModel currrentPairLayer, out NumberValidationCodeEnum error);

        private ComponentLayerViewModel layer;
        private bool isNameDefined;
        /// <summary>
        /// Set only during Initialize; while it is set, OnLayerNameSet leaves isNameDefined alone
        /// and the LayerPairKind setter does not rename.
        /// </summary>
        private bool isloading;
        /// <summary>
        /// True when the loaded name differs from the default built from the top and bottom short
        /// names; it blocks automatic renaming.
        /// </summary>
        private bool isNameChanged;
        private bool isForced;
        private int topLayerNumber;
        private int bottomLayerNumber;
        private TMechanicalLayerPairKind layerPairKind;
        private ValidationDelegate layersNumberValidation;

        public TMechanicalLayerPairKind LayerPairKind
        {
            get { return layerPairKind; }
            set
            {
                // Renaming applies only while the name is not user-defined or still equals the
                // current kind's description, so a custom name survives a kind change; mlUndefined
                // never renames.
                if (!isNameDefined || LayerName == LayerKindHelper.GetLayerPairKindDescription(LayerPairKind, false))
                {
                    if (value != TMechanicalLayerPairKind.mlpUndefined && !isloading && !isNameChanged)
                    {
                        LayerName = LayerKindHelper.GetLayerPairKindDescription(value, true);
                    }
                }

                layerPairKind = value;
                RaisePropertyChanged("LayerPairKind");
                RaisePropertyChanged("IsChanged");
            }
        }

        public int TopLayerNumber
        {
            get { return topLayerNumber; }
            set
            {
                topLayerNumber = value;
                RaisePropertyChanged("TopLayerNumber");
                RaisePropertyChanged("IsChanged");
                // The returned message is not used here; the call runs for its effect on IsValid.
                ValidateProperty("TopLayerNumber");
            }
        }

        public int BottomLayerNumber
        {
            get { return bottomLayerNumber; }
            set
            {
                bottomLayerNumber = value;
                RaisePropertyChanged("BottomLayerNumber");
                RaisePropertyChanged("IsChanged");
                ValidateProperty("BottomLayerNumber");
            }
        }

        public ObservableCollectionEx<LayerPairKindLookupItem> AvailableLayerPairKinds { get; private set; }

        public void Initialize(ComponentLayerViewModel pairLayer, ObservableCollectionEx<LayerPairKindLookupItem> availableLayerPairKinds, ValidationDelegate validation, bool forceChanged = false)
        {
            isloading = true;

            layer = pairLayer;
            LayerName = pairLayer.Name;
            LayerPairKind = pairLayer.PairKind;
            // The delegate is stored before the numbers so that both number setters validate. When
            // TopLayerNumber validates, BottomLayerNumber still holds its previous value, and the
            // next line validates again with both loaded numbers.
            layersNumberValidation = validation;
            TopLayerNumber = layer.Top.LayerNumber;
            BottomLayerNumber = layer.Bottom.LayerNumber;
            AvailableLayerPairKinds = availableLayerPairKinds;
            isNameDefined = pairLayer.IsNameDefined;
            isNameChanged = pairLayer.Name != LayerNameGeneratorHelper.GetLayerPairDefaultName(layer.Top.ShortName, layer.Bottom.ShortName);
            isForced = forceChanged;

            isloading = false;

            RestrictEdit = LayerKindHelper.IsViaStructurePairKind(pairLayer.PairKind);
        }

        protected override void OnLayerNameSet()
        {
            if (!isloading)
            {
                isNameDefined = true;
            }
        }

        protected override bool GetIsChanged()
        {
            if (layer.Name != LayerName || TopLayerNumber != layer.Top.LayerNumber ||
                BottomLayerNumber != layer.Bottom.LayerNumber || LayerPairKind != layer.PairKind || isForced)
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
            if (propertyName == "TopLayerNumber")
            {
                return ValidateLayerNumber(TopLayerNumber, BottomLayerNumber);
            }

            if (propertyName == "BottomLayerNumber")
            {
                return ValidateLayerNumber(BottomLayerNumber, TopLayerNumber);
            }

            return null;
        }

        private string ValidateLayerNumber(int currentlayerNumber, int otherLayerNumber)
        {
            if (layersNumberValidation == null)
            {
                return null;
            }

            var error = NumberValidationCodeEnum.LayerNoError;
            // Validates the edited number against its partner, then the partner against the edited
            // number. IsValid is true only when both pass, and the second call is skipped when the
            // first fails. The message returned below describes only the edited side.
            var isCurrentValid = layersNumberValidation(currentlayerNumber, otherLayerNumber, layer, out error);
            NumberValidationCodeEnum otherError;
            IsValid = isCurrentValid && layersNumberValidation(otherLayerNumber, currentlayerNumber, layer, out otherError);

            if (!isCurrentValid)
            {
                // Only these two codes produce a message; any other failing code leaves IsValid
                // false but returns null.
                switch (error)
                {
                    case NumberValidationCodeEnum.LayerInUsed:
                        return "Layer number already in use";
                    case NumberValidationCodeEnum.LayerOutOfRange:
                        return string.Format("Layer number must be in range from 1 to {0}", 1024);
                }
            }

            return null;
        }

        public override bool IsLayerPairEditor
        {
            get { return true; }
        }

        public void ApplyChanges(BoardConfigurationModel boardModel, ComponentLayerViewModel pairLayer, bool isNew = false)
        {
            // Name and kind are written to the layer stored by Initialize; pairLayer supplies only
            // the mechanical model for the number edit.
            if (layer.PairKind != LayerPairKind)
            {
                layer.PairKind = LayerPairKind;
            }

            if (layer.Name != LayerName)
            {
                layer.Name = LayerName;
            }

            var top = TopLayerNumber.ToString();
            var bottom = BottomLayerNumber.ToString();
            // The numbers are compared as text with the stored short names, and a side that is
            // unchanged is passed as -1. Example: short names "3" and "4" with TopLayerNumber 5
            // and BottomLayerNumber 4 give EditLayerPair(kind, model, 5, -1, isNew).
            if (layer.Top.ShortName != top || layer.Bottom.ShortName != bottom)
            {
                boardModel.EditLayerPair(layerPairKind, pairLayer.MechanicalModel, layer.Top.ShortName == top ? -1 : TopLayerNumber,
                    layer.Bottom.ShortName == bottom ? -1 : BottomLayerNumber, isNew);
            }
        }
    }
}
