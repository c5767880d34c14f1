/*
 * Registers the rectangle properties compared between boards, on top of the primitive base ones.
 * Location and rotation pass the whole primitive to dedicated parent comparers, while the
 * dimensions use the shared size comparer and converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Objects
{
    /// <summary>
    /// Handles comparison of PCB rectangle objects.
    /// </summary>
    internal class PcbRectangleComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj: IPCB_RectangleTool
    {
        public PcbRectangleComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        // Polymorphic overrides 
        protected override string GetKind(TObj obj) { return "Rectangle"; }
        /// <summary>
        /// Kind and display kind are the same string, and GetName is not overridden here.
        /// </summary>
        protected override string GetDisplayKind(TObj obj) { return "Rectangle"; }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The value is the object itself cast to IPCB_Primitive, so the location comparer
            // receives the whole primitive; the metadata shows the absolute X and Y coordinates.
            RegisterProperty<IPCB_Primitive>("Location", comparer: Parent.PrimLocationComparer, converter: Parent.PrimLocationConverter, getPropertyValueFunc: obj => (IPCB_Primitive) obj, getPropertyMetadataFunc: obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));
            // Rotation follows the same pattern, with metadata taken from the absolute rotation in
            // degrees.
            RegisterProperty<IPCB_Primitive>("Rotation", comparer: Parent.PrimRotationComparer, converter: Parent.PrimRotationConverter, getPropertyValueFunc: obj => (IPCB_Primitive)obj, getPropertyMetadataFunc: obj => DiffHelper.GetAngleStrFromDeg(PcbRotation.GetAbsRotation(obj)));
            RegisterProperty<int>("Width", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_Width(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()));
            RegisterProperty<int>("Height", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_Height(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Height()));
            // TrackWidth is read from the line width, under the same property name the polygon
            // comparer uses.
            RegisterProperty<int>("TrackWidth", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_LineWidth(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_LineWidth()));
            RegisterProperty<TPlaceRectangleCornerMode>("CornerMode", converter: Parent.RectangleCornerModeConverter, getPropertyValueFunc: obj => obj.GetState_CornerMode(), getPropertyMetadataFunc: obj => obj.GetState_CornerMode().ToString());
            // ChamferSize reads the chamfer-fillet size no matter which corner mode is registered
            // above.
            RegisterProperty<int>("ChamferSize", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_ChamferFilletSize(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ChamferFilletSize()));
            // A plain bool with neither a comparer nor a converter.
            RegisterProperty<bool>("HoldAspectRatio", getPropertyValueFunc: obj => obj.GetState_HoldAspectRatio());
        }
    }
}
