/*
 * Registers the properties shared by stack-based primitives such as pads: tenting on each side,
 * top solder-mask expansion, and shape and hole geometry read from GetGeometry. Length-valued
 * properties use a length comparer and converter. Hole rotation uses the angle comparer, so
 * rotations that match after normalization and formatting produce no difference. Each numeric
 * registration also passes a lambda that builds its display text from the raw value through
 * DiffHelper.
 */
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Comparison.Equality;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.PcbObjectModel.Converters;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison
{
    // ReSharper disable once UnusedTypeParameter
    internal class StackPrimitiveComparer<TObj> : BasePrimitiveComparer<TObj> where TObj : ICMP_StackPrimitive
    {
        public StackPrimitiveComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
          : base(comparer, context, registerProperties)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            #region Конвертеры

            // One instance of each comparer and converter is shared by the registrations below,
            // and LengthComparer gets Context through an as-cast.
            var lengthComparer = new LengthComparer(Context as IPcbObjectModelContext);
            var angleComparer = new AngleComparer();
            var lengthConverter = new LengthConverter();
            var angleConverter = new AngleConverter();

            #endregion

            RegisterProperty<bool>("Tented.Top", obj => obj.GetIsTentedTop());
            RegisterProperty<bool>("Tented.Bottom", obj => obj.GetIsTentedBottom());
            // Only the top-side expansion value is read, and it is registered under the name
            // "Expansion.SolderMask".
            RegisterProperty(
                "Expansion.SolderMask",
                obj => obj.GetSolderMaskExpansionTop(),
                lengthComparer,
                lengthConverter,
                obj => DiffHelper.GetSizeStrFromMil(obj.GetSolderMaskExpansionTop())
            );
            // The shape kind is compared as plain text, whatever name Helper.GetShapeName returns.
            RegisterProperty<string>("Shape.Kind", obj => Helper.GetShapeName(obj.GetGeometry()));
            RegisterProperty(
                "Shape.SizeX",
                obj => Helper.GetShapeSizeX(obj.GetGeometry()),
                lengthComparer,
                lengthConverter,
                obj => DiffHelper.GetSizeStrFromMil(Helper.GetShapeSizeX(obj.GetGeometry()))
            );
            RegisterProperty(
                "Shape.SizeY",
                obj => Helper.GetShapeSizeY(obj.GetGeometry()),
                lengthComparer,
                lengthConverter,
                obj => DiffHelper.GetSizeStrFromMil(Helper.GetShapeSizeY(obj.GetGeometry()))
            );
            RegisterProperty(
                "Hole.Size",
                obj => Helper.GetHoleSize(obj.GetGeometry()),
                lengthComparer,
                lengthConverter,
                obj => DiffHelper.GetSizeStrFromMil(Helper.GetHoleSize(obj.GetGeometry()))
            );
            // Rotation is read straight from the geometry, while sizes go through Helper; its
            // display text comes from DiffHelper.GetAngleStrFromRad.
            RegisterProperty(
                "Hole.Rotation",
                obj => obj.GetGeometry().GetHoleRotation(),
                angleComparer,
                angleConverter,
                obj => DiffHelper.GetAngleStrFromRad(obj.GetGeometry().GetHoleRotation())
            );
        }
    }
}
