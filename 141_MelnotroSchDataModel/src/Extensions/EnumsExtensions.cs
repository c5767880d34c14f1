/*
 * Extension methods on schematic enums. TRotationBy90 gets quarter-turn arithmetic that wraps each
 * result back into the eRotate0..eRotate270 range. A few enums get inclusive range checks. The
 * file also builds a sheet-size label from the shared preferences, returns a connectivity
 * tolerance per unit system, and casts between two cavity-type enums. The methods do not depend on
 * each other, except that Invert reuses RotateRight.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Defaults.Constants;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
namespace Melnotro.Sch.DataModel.Extensions
{
    public static class EnumsExtensions
    {
        /// <summary>
        /// Number of quarter-turn orientations. It is added or subtracted once to wrap a result
        /// back into eRotate0..eRotate270, which the arithmetic treats as steps 0 to 3.
        /// </summary>
        private const int RotationCount = 4;

        public static TRotationBy90 RotateLeft(this TRotationBy90 orientation, TRotationBy90 rotateBy = TRotationBy90.eRotate90)
        {
            // Example: eRotate270 rotated left by eRotate90 gives step 4, which is past
            // eRotate270, so subtracting 4 yields eRotate0.
            var newOrientation = orientation + (int)rotateBy;
            if (newOrientation > TRotationBy90.eRotate270)
                newOrientation -= RotationCount;

            return newOrientation;
        }

        public static TRotationBy90 RotateRight(this TRotationBy90 orientation, TRotationBy90 rotateBy = TRotationBy90.eRotate90)
        {
            // Example: eRotate0 rotated right by eRotate90 gives step -1, which is below eRotate0,
            // so adding 4 yields eRotate270.
            var newOrientation = orientation - (int)rotateBy;
            if (newOrientation < TRotationBy90.eRotate0)
                newOrientation += RotationCount;

            return newOrientation;
        }

        public static TRotationBy90 Subtract(this TRotationBy90 orientation, TRotationBy90 endRotation)
        {
            // Adding RotationCount first keeps the difference from going negative. E.g. eRotate90
            // minus eRotate270 is 4+1-3 = 2 (eRotate180), while eRotate270 minus eRotate90 is 6,
            // which wraps to 2.
            var subtractResult = RotationCount + (int)orientation - (int)endRotation;
            if (subtractResult > (int)TRotationBy90.eRotate270)
                subtractResult -= RotationCount;

            return (TRotationBy90)subtractResult;
        }

        public static TRotationBy90 Invert(this TRotationBy90 rotateBy)
        {
            // Returns the rotation that undoes rotateBy: eRotate90 inverts to eRotate270, and
            // eRotate0 stays eRotate0.
            return TRotationBy90.eRotate0.RotateRight(rotateBy);
        }

        public static TRotationBy90 Mirror(this TRotationBy90 orientation)
        {
            // eRotate0 gives 4, which wraps to eRotate0; eRotate90 gives eRotate270, and
            // eRotate180 stays eRotate180.
            TRotationBy90 result = (TRotationBy90)(RotationCount - (int)orientation);

            if (result > TRotationBy90.eRotate270)
                result -= RotationCount;

            return result;
        }

        /// <summary>
        /// The bounds are inclusive and rely on the declared numeric order of each enum's members.
        /// </summary>
        public static bool IsInRange(this TParameterType parameterType)
        {
            return parameterType >= TParameterType.eParameterType_String && parameterType <= TParameterType.eParameterType_Float;
        }

        public static bool IsInRange(this TLineStyle lineStyle)
        {
            return lineStyle >= TLineStyle.eLineStyleSolid && lineStyle <= TLineStyle.eLineStyleDotted;
        }

        public static bool IsInRange(this TSize size)
        {
            return size >= TSize.eSmall && size <= TSize.Size_MediumLarge;
        }
        
        public static string SheetSizeDescription(this TSheetStyle sheetStyle, TUnitSystem unit)
        {
            var preferences = Preferences.Preferences.Instance;

            var sheetSizeX = preferences.Get_SheetStyle_XSize(sheetStyle);
            var sheetSizeY = preferences.Get_SheetStyle_YSize(sheetStyle);
            // Both sizes come from the Preferences singleton, are formatted in the requested unit
            // system and are joined as "X x Y".
            var SheetSizeDescriptionLine = UnitConverter.CoordUnitToString(sheetSizeX, unit) + " x " + UnitConverter.CoordUnitToString(sheetSizeY, unit);
            return SheetSizeDescriptionLine;
        }

        /// <summary>
        /// Imperial units get the fixed value 20000; every other unit system gets 0.
        /// </summary>
        public static int GetConnectivityTolerance(this TUnitSystem unitSystem) =>
            unitSystem == TUnitSystem.eImperial ? 20000 : 0;
        
        /// <summary>
        /// These are plain numeric casts, so each member must share its value with the matching
        /// member of the other enum. Values with no match pass through unchecked.
        /// </summary>
        public static AssociatedObjectType ToAssociatedObjectType(this THarnessCavityPartType cavityType) => (AssociatedObjectType) cavityType;
        public static THarnessCavityPartType ToHarnessCavityType(this AssociatedObjectType associatedObjectType) => (THarnessCavityPartType) associatedObjectType;
    }
}
