/*
 * Holds the fixed strings the ESD-JSON importer compares against: object type names, shape
 * sub-types, JSON property names and a pin function placeholder. The object type values are
 * matched exactly and case-sensitively by the switch in `EsdJsonUtils` and by the graphical type
 * list in `EsdJsonObjectExtensions`. Changing one of these strings changes which input values are
 * recognised.
 */
namespace Melnotro.Sch.DataModel.EsdJsonImporter
{
    /// <summary>
    /// Constants used by the ESD-JSON importer.
    /// </summary>
    public class EsdJsonImporterConsts
    {
        #region ESD-JSON object types
        /// <summary>
        /// These nine type strings each map to one member of `EsdJsonObjectType`; only seven of
        /// them count as graphical.
        /// </summary>
        public const string ObjectTypeFunctionalBlock = "functional-block";
        public const string ObjectTypeConnection = "connection";
        public const string ObjectTypeParameter = "parameter";
        public const string ObjectTypeImage = "image";
        public const string ObjectTypeKeyComponent = "key-component";
        public const string ObjectTypePinConfiguration = "pin-configuration";
        public const string ObjectTypeText = "text";
        /// <summary>
        /// `group` and `pin-configuration` are recognised as types but are left out of the
        /// graphical type list.
        /// </summary>
        public const string ObjectTypePrimitive = "primitive";
        public const string ObjectTypeGroup = "group";
        #endregion

        #region Known shape sub-types
        public const string ShapeSubTypeRectangle = "Rectangle";
        public const string ShapeSubTypeRoundRectangle = "RoundRectangle";
        public const string ShapeSubTypeFreeDraw = "FreeDraw";
        public const string ShapeSubTypeCircle = "Circle";
        #endregion

        #region Known JSON property names
        public const string PropertyNameObjects = "objects";
        public const string PropertyNameType = "type";
        public const string PropertyNameId = "id";
        public const string PropertyNameImplementation = "implementation";
        public const string PropertyNameFileName = "fileName";
        #endregion

        #region Other values
        public const string PinFunctionNone = "-";
        #endregion
    }
}
