/*
 * Describes fill primitives for property-by-property comparison. It keeps the base primitive
 * properties, turns on the base solder mask, paste mask and keep-out checks, and adds absolute
 * location, rotation, width and length.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbFillComparer<TObj>
        : PcbPrimitiveComparer<TObj>
        where TObj : IPCB_Fill
    {
        public PcbFillComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj) => "Fill";
        /// <summary>
        /// These overrides opt fills into the checks the base comparer makes on mask expansion and
        /// keep-out state.
        /// </summary>
        protected override bool CompareSolderMaskExpansion => true;
        protected override bool ComparePasteMaskExpansion => true;
        protected override bool CompareIsKeepOut => true;

        public override void RegisterProperties()
        {
            // The base properties are registered first, so the fill's own properties follow them
            // in the registration order.
            base.RegisterProperties();

            base.RegisterProperty<IPCB_Primitive>("Location", obj => obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter, obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));
            base.RegisterProperty<IPCB_Primitive>("Rotation", obj => obj, Parent.PrimRotationComparer, Parent.PrimRotationConverter, obj => DiffHelper.GetAngleStrFromDeg(PcbRotation.GetAbsRotation(obj)));

            // Width and Length go through the shared size comparer and converter, with formatted
            // size text as metadata.
            base.RegisterProperty("Width", obj => obj.GetState_Width(),
                                  Parent.SizeComparer, Parent.SizeConverter,
                                  getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()));
            base.RegisterProperty("Length", obj => obj.GetState_Length(),
                                  Parent.SizeComparer, Parent.SizeConverter,
                                  getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Length()));
        }
    }
}
