/*
 * Adds keepout behaviour to a primitive: a cached restriction set written through to DMPrimitive,
 * conversion between ordinary and keepout state, and import and export of the restrictions as a
 * cardinal parameter. The restrictions property can be set only while KeepoutEnabled holds, and it
 * reads back as cKeepoutRestrictionsNotDef unless the primitive is also keepout. Switching keepout
 * on goes through SetKeepoutPrimDefaultValues, which drops the net, turns off the mask expansions
 * and assigns the restrictions. While IsKeepout holds, the placement layer and the forbidden
 * layers follow keepout rules instead of the base ones.
 */
using System;
using RT_PCB;
using RT_Editor;
using RT_ParameterList;
using Melnotro.Pcb.DataModel.Common.DataLib0_Tools;

namespace Melnotro.Pcb.DataModel.Primitives
{
    public class KeepoutPrimitiveImplementation : PrimitiveImplementation
    {
        TKeepoutRestrictionsSet FKeepoutRestrictions;

        TKeepoutRestrictionsSet GetOperState_KeepoutRestrictions()
        {
            return FKeepoutRestrictions;
        }

        void SetOperState_KeepoutRestrictions(TKeepoutRestrictionsSet value)
        {
            // The field and DMPrimitive are written together on every call, so the two copies stay
            // in step.
            FKeepoutRestrictions = value;
            DMPrimitive.SetKeepoutRestrictions(value);
        }

        protected override TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions()
        {
            TKeepoutRestrictionsSet result = MissedConsts.cKeepoutRestrictionsNotDef;
            if (!IsKeepout() || !KeepoutEnabled)
            {
                return result;
            }

            result = GetOperState_KeepoutRestrictions();
            return result;
        }

        protected override void SetProperty_KeepoutRestrictions(TKeepoutRestrictionsSet value)
        {
            if (!KeepoutEnabled)
            {
                return;
            }
            // An equal value returns early and skips the DMPrimitive write.
            if (value == GetOperState_KeepoutRestrictions())
            {
                return;
            }

            SetOperState_KeepoutRestrictions(value);
        }

        protected override bool Get_KeepoutEnabled()
        {
            // A non-zero UnionIndex also needs a simple union on the owning board, but when
            // OwnerBoard is null that union check is skipped.
            bool result = KeepoutPrimitiveHelper.HasObjectIds(ObjectID) && !InPolygon() && !InCoordinate() && !InDimension();
            if (result && (UnionIndex != 0) && (OwnerBoard != null))
            {
                result = OwnerBoard.TrivialUnionManager.IsSimpleUnion(UnionIndex);
            }
            return result;
        }

        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            // A new primitive starts with the not-defined set, and that set is pushed to
            // DMPrimitive too.
            SetOperState_KeepoutRestrictions(MissedConsts.cKeepoutRestrictionsNotDef);
        }

        public override void SetState_Default()
        {
            base.SetState_Default();
            SetOperState_KeepoutRestrictions(MissedConsts.cKeepoutRestrictionsNotDef);
        }

        public override void SetIsKeepout(bool b)
        {
            // This is read before the base call because that call changes the keepout state.
            var wasKeopoutBefore = IsKeepout();
            base.SetIsKeepout(b);
            if (!b)
            {
                return;
            }
            // A primitive that was already keepout reapplies its current restrictions, while one
            // that is just turning keepout gets cKeepoutONRestrictionsDefault.
            if (wasKeopoutBefore)
            {
                SetKeepoutPrimDefaultValues(KeepoutRestrictions);
            }
            else
            {
                SetKeepoutPrimDefaultValues(MissedConsts.cKeepoutONRestrictionsDefault);
            }
        }

        public override void CopyTo(Wrappers.ContainedObject p, TCopyMode copyMode)
        {
            // p is the copy target, not the source, and it receives the cached field after the
            // base copy. A p that is not a KeepoutPrimitive makes the cast throw.
            Wrappers.KeepoutPrimitive keepoutSource = (Wrappers.KeepoutPrimitive)p;
            base.CopyTo(p, copyMode);
            keepoutSource.KeepoutRestrictions = GetOperState_KeepoutRestrictions();
        }

        public void Import_KeepoutRestrictions(IParameterList parameters)
        {
            if (!IsKeepout())
            {
                return;
            }
            UInt32 prevB = 0;

            if (PcbParam.GetState_ParameterCardinal((IWideParameterList)parameters,
    "KeepoutRestrictions",
    ref prevB))
            {
                // This runs only when the parameter exists, and it also clears the net and the
                // mask expansions.
                SetKeepoutPrimDefaultValues(KeepoutPrimitiveHelper.CardinalToRestrictions(prevB));
            }
        }

        public void Export_KeepoutRestrictions(IParameterList parameters)
        {
            if (!IsKeepout())
            {
                return;
            }
            // This writes the property value, which is the not-defined set when keepout is
            // disabled.
            PcbParam.SetState_ParameterCardinal((IWideParameterList)parameters,
    "KeepoutRestrictions",
    KeepoutPrimitiveHelper.RestrictionsToCardinal(KeepoutRestrictions));
        }

        public bool ConvertToKeepoutPrim()
        {
            bool result = false;
            if (IsKeepout())
            {
                return result;
            }
            if (!KeepoutEnabled)
            {
                return result;
            }

            // Only signal, keepout and mechanical layers can be converted, and a mechanical layer
            // is then moved to the keepout layer.
            if (!Layer.IsSignalLayer() && !Layer.IsKeepOutLayer() && !Layer.IsMechanicalLayer())
            {
                return result;
            }

            BeginModify();
            try
            {
                // The net's group registration is cancelled before SetIsKeepout clears vNet.
                if (InNet() && (vNet != null))
                {
                    vNet.CancelGroupWarehouseRegistration(PrimitiveWrapper);
                }
                if (Layer.IsMechanicalLayer())
                {
                    Layer = TV7_LayerWrapper.KeepOutLayer();
                }
                SetIsKeepout(true);
                result = true;
            }
            finally
            {
                // EndModify runs even if a step inside the try throws, so BeginModify stays
                // balanced.
                EndModify();
            }
            return result;
        }

        public bool ConvertKeepoutToPrim()
        {
            bool result = false;
            // A keepout on the keepout layer stays keepout. Reverting does not bring back the net
            // or the mask settings.
            if (!IsKeepout() || Layer.IsKeepOutLayer())
            {
                return result;
            }

            BeginModify();
            try
            {
                SetIsKeepout(false);
                result = true;
            }
            finally
            {
                EndModify();
            }
            return result;
        }

        public virtual void SetKeepoutPrimDefaultValues(TKeepoutRestrictionsSet restrictions)
        {
            if (!IsKeepout())
            {
                return;
            }
            // The net is cleared before the masks, and both expansions are set to zero with NoMask
            // mode.
            vNet = null;
            SetInNet(false);
            PasteMaskExpansion = 0;
            PasteMaskExpansionMode = TMaskExpansionMode.eMaskExpansionMode_NoMask;
            SolderMaskExpansion = 0;
            SolderMaskExpansionMode = TMaskExpansionMode.eMaskExpansionMode_NoMask;
            KeepoutRestrictions = restrictions;
        }

        public bool IsPrimitiveInKeepoutRestriction(Wrappers.Primitive aPrimitive)
        {
            bool result = false;
            if (aPrimitive == null)
            {
                return result;
            }

            result = aPrimitive.InKeepoutRestriction(KeepoutRestrictions);
            return result;
        }

        public override IPCB_LayerSet GetForbiddenLayers()
        {
            IPCB_LayerSet result;
            if (IsKeepout())
            {
                // A keepout is forbidden on every layer except the signal layers and the keepout
                // layer.
                result = DataModel.Common.Utils.GetLayerSetUtils().AllLayers().ExcludeSignalLayers().Exclude((Basic.TV7_Layer)TV7_LayerWrapper.KeepOutLayer());
            }
            else
            {
                result = base.GetForbiddenLayers();
            }

            return result;
        }

        public override TV7_LayerWrapper DefaultLayerForPlacement()
        {
            TV7_LayerWrapper result;
            if (IsKeepout())
            {
                result = TV7_LayerWrapper.KeepOutLayer();
            }
            else
            {
                result = base.DefaultLayerForPlacement();
            }
            return result;
        }

        public KeepoutPrimitiveImplementation(object nativeWrapper) : base(nativeWrapper)
        { }
        public KeepoutPrimitiveImplementation() : base()
        { }
    }
}
