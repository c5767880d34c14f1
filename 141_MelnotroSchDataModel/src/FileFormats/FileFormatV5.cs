/*
 * FileFormatV5 writes schematic graphical objects (arcs, elliptical arcs, pies, ellipses, error
 * markers, clipboard containers and pins) to an ISchDataSerializer as named fields, and reads them
 * back. Each Export/Import pair uses the same keys in the same order. Apart from the pin, each
 * pair first handles the common graphical-object fields through the base helpers, then checks the
 * object's interface. If the interface does not match, it returns after only the common part.
 * Imports read each field by ref into a local seeded with a default and pass it to the matching
 * setter. Pin export packs several flags into bytes and writes some fields only when custom modes
 * or a document-object serializer call for them.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.DataModel.SpecificObjects.ListObjects.Merge;
using Melnotro.Sch.DataModel.SpecificObjects.ListObjects.Merge.MergeNodes;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using System.Drawing;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        /// <summary>
        /// The asTemplate flag is passed unchanged to FileFormatBase and defaults to false, so a
        /// plain construction builds a non-template V5 format.
        /// </summary>
        public FileFormatV5(bool asTemplate = false) : base(asTemplate)
        {
        }

        /// <summary>
        /// Gives the base class the version tag for this format.
        /// </summary>
        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V5;
        }

        /// <summary>
        /// Writes the common graphical fields first, then the arc's centre, radius, line width,
        /// start and end angles, colour and UniqueID. ImportArc reads these same keys in this same
        /// order.
        /// </summary>
        protected override void ExportArc(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            // A non-arc object is not an error here: the method returns quietly after the common
            // fields have been written.
            if (argObject is not ISchDataArc lObject)
                return;

            // The location is written as two separate coordinates, Location.X and Location.Y, not
            // as one compound value, and the import rebuilds it from those two keys.
            argSerializer.Export_Coord(lObject.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObject.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObject.GetRadius(), "Radius");
            argSerializer.Export_Size(lObject.GetLineWidth(), "LineWidth");
            argSerializer.Export_Angle(lObject.GetStartAngle(), "StartAngle");
            argSerializer.Export_Angle(lObject.GetEndAngle(), "EndAngle");
            argSerializer.Export_Color(lObject.GetColor(), "Color");
            // UniqueID comes last for the arc; the cast to ISchDataObject is how this code reaches
            // GetUniqueId.
            argSerializer.Export_DynamicString(((ISchDataObject)lObject).GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Mirrors ExportArc: the base graphical fields are read first, so the stream position
        /// matches what ExportArc wrote before the arc-specific keys.
        /// </summary>
        protected override void ImportArc(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataArc lObject)
                return;

            // The location is built in a temporary TLocation because SetLocation takes the whole
            // value. X and Y are filled one by one by ref before the single setter call.
            rt_basic.TLocation lTempLocation = new rt_basic.TLocation();

            lTempLocation.X = default;
            argSerializer.Import_Coord(ref lTempLocation.X, "Location.X");

            lTempLocation.Y = default;
            argSerializer.Import_Coord(ref lTempLocation.Y, "Location.Y");

            lObject.SetLocation(lTempLocation);

            // Radius is read through Import_Coord into an int, matching the Export_Coord used for
            // it on export.
            int lRadius = default;
            argSerializer.Import_Coord(ref lRadius, "Radius");
            lObject.SetRadius(lRadius);

            Rt_Schematic.TSize lLineWidth = default;
            argSerializer.Import_Size(ref lLineWidth, "LineWidth");
            lObject.SetLineWidth(lLineWidth);

            double lStartAngle = default;
            argSerializer.Import_Angle(ref lStartAngle, "StartAngle");
            lObject.SetStartAngle(lStartAngle);

            double lEndAngle = default;
            argSerializer.Import_Angle(ref lEndAngle, "EndAngle");
            lObject.SetEndAngle(lEndAngle);

            uint lColor = default;
            argSerializer.Import_Color(ref lColor, "Color");
            lObject.SetColor(lColor);

            // UniqueID starts as an empty string, so an empty id is what SetUniqueId receives if
            // the serializer leaves the ref value unassigned.
            string lStrValue = string.Empty;
            argSerializer.Import_DynamicString(ref lStrValue, "UniqueID");
            ((ISchDataObject)lObject).SetUniqueId(lStrValue);
        }

        /// <summary>
        /// Same layout as the arc, except that SecondaryRadius follows Radius. ImportEllipticalArc
        /// reads it at the same position.
        /// </summary>
        protected override void ExportEllipticalArc(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataEllipticalArc lObject)
                return;

            argSerializer.Export_Coord(lObject.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObject.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObject.GetRadius(), "Radius");
            // The secondary radius sits between Radius and LineWidth. Moving it on either side
            // alone would shift every later key for this type.
            argSerializer.Export_Coord(lObject.GetSecondaryRadius(), "SecondaryRadius");
            argSerializer.Export_Size(lObject.GetLineWidth(), "LineWidth");
            argSerializer.Export_Angle(lObject.GetStartAngle(), "StartAngle");
            argSerializer.Export_Angle(lObject.GetEndAngle(), "EndAngle");
            argSerializer.Export_Color(lObject.GetColor(), "Color");
            argSerializer.Export_DynamicString(((ISchDataObject)lObject).GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Mirror of ExportEllipticalArc. Apart from the extra SecondaryRadius read after Radius,
        /// it is the same sequence as ImportArc.
        /// </summary>
        protected override void ImportEllipticalArc(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataEllipticalArc lObject)
                return;

            rt_basic.TLocation lTempLocation = new rt_basic.TLocation();

            lTempLocation.X = default;
            argSerializer.Import_Coord(ref lTempLocation.X, "Location.X");

            lTempLocation.Y = default;
            argSerializer.Import_Coord(ref lTempLocation.Y, "Location.Y");

            lObject.SetLocation(lTempLocation);

            int lRadius = default;
            argSerializer.Import_Coord(ref lRadius, "Radius");
            lObject.SetRadius(lRadius);

            int lSecondaryRadius = default;
            argSerializer.Import_Coord(ref lSecondaryRadius, "SecondaryRadius");
            lObject.SetSecondaryRadius(lSecondaryRadius);

            Rt_Schematic.TSize lLineWidth = default;
            argSerializer.Import_Size(ref lLineWidth, "LineWidth");
            lObject.SetLineWidth(lLineWidth);

            double lStartAngle = default;
            argSerializer.Import_Angle(ref lStartAngle, "StartAngle");
            lObject.SetStartAngle(lStartAngle);

            double lEndAngle = default;
            argSerializer.Import_Angle(ref lEndAngle, "EndAngle");
            lObject.SetEndAngle(lEndAngle);

            uint lColor = default;
            argSerializer.Import_Color(ref lColor, "Color");
            lObject.SetColor(lColor);

            string lStrValue = string.Empty;
            argSerializer.Import_DynamicString(ref lStrValue, "UniqueID");
            ((ISchDataObject)lObject).SetUniqueId(lStrValue);
        }

        /// <summary>
        /// Pie layout matches the arc up to Color and then adds AreaColor and IsSolid. No UniqueID
        /// is written for pies, and ImportPie reads none.
        /// </summary>
        protected override void ExportPie(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataPie lObject)
                return;

            argSerializer.Export_Coord(lObject.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObject.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObject.GetRadius(), "Radius");
            argSerializer.Export_Size(lObject.GetLineWidth(), "LineWidth");
            argSerializer.Export_Angle(lObject.GetStartAngle(), "StartAngle");
            argSerializer.Export_Angle(lObject.GetEndAngle(), "EndAngle");
            argSerializer.Export_Color(lObject.GetColor(), "Color");
            argSerializer.Export_Color(lObject.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(lObject.GetIsSolid(), "IsSolid");
        }

        /// <summary>
        /// Mirror of ExportPie, ending with AreaColor and IsSolid and with no UniqueID read.
        /// </summary>
        protected override void ImportPie(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataPie lObject)
                return;

            rt_basic.TLocation lTempLocation = new rt_basic.TLocation();

            lTempLocation.X = default;
            argSerializer.Import_Coord(ref lTempLocation.X, "Location.X");

            lTempLocation.Y = default;
            argSerializer.Import_Coord(ref lTempLocation.Y, "Location.Y");

            lObject.SetLocation(lTempLocation);

            int lRadius = default;
            argSerializer.Import_Coord(ref lRadius, "Radius");
            lObject.SetRadius(lRadius);

            Rt_Schematic.TSize lLineWidth = default;
            argSerializer.Import_Size(ref lLineWidth, "LineWidth");
            lObject.SetLineWidth(lLineWidth);

            double lStartAngle = default;
            argSerializer.Import_Angle(ref lStartAngle, "StartAngle");
            lObject.SetStartAngle(lStartAngle);

            double lEndAngle = default;
            argSerializer.Import_Angle(ref lEndAngle, "EndAngle");
            lObject.SetEndAngle(lEndAngle);

            uint lColor = default;
            argSerializer.Import_Color(ref lColor, "Color");
            lObject.SetColor(lColor);

            uint lAreaColor = default;
            argSerializer.Import_Color(ref lAreaColor, "AreaColor");
            lObject.SetAreaColor(lAreaColor);

            // IsSolid is seeded true, unlike the other locals, so true is the value passed to
            // SetIsSolid if the serializer does not assign the ref.
            bool lIsSolid = true;
            argSerializer.Import_Boolean(ref lIsSolid, "IsSolid");
            lObject.SetIsSolid(lIsSolid);
        }

        /// <summary>
        /// Ellipse has two radii but no angles. It adds AreaColor, IsSolid and Transparent, and
        /// ends with UniqueID.
        /// </summary>
        protected override void ExportEllipse(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataEllipse lObject)
                return;

            argSerializer.Export_Coord(lObject.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObject.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObject.GetRadius(), "Radius");
            argSerializer.Export_Coord(lObject.GetSecondaryRadius(), "SecondaryRadius");
            argSerializer.Export_Size(lObject.GetLineWidth(), "LineWidth");
            argSerializer.Export_Color(lObject.GetColor(), "Color");
            argSerializer.Export_Color(lObject.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(lObject.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(lObject.GetTransparent(), "Transparent");
            argSerializer.Export_DynamicString(((ISchDataObject)lObject).GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Mirror of ExportEllipse. The read order must stay Radius, SecondaryRadius, LineWidth,
        /// Color, AreaColor, IsSolid, Transparent, UniqueID.
        /// </summary>
        protected override void ImportEllipse(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataEllipse lObject)
                return;

            rt_basic.TLocation lTempLocation = new rt_basic.TLocation();

            lTempLocation.X = default;
            argSerializer.Import_Coord(ref lTempLocation.X, "Location.X");

            lTempLocation.Y = default;
            argSerializer.Import_Coord(ref lTempLocation.Y, "Location.Y");

            lObject.SetLocation(lTempLocation);

            int lRadius = default;
            argSerializer.Import_Coord(ref lRadius, "Radius");
            lObject.SetRadius(lRadius);

            int lSecondaryRadius = default;
            argSerializer.Import_Coord(ref lSecondaryRadius, "SecondaryRadius");
            lObject.SetSecondaryRadius(lSecondaryRadius);

            Rt_Schematic.TSize lLineWidth = default;
            argSerializer.Import_Size(ref lLineWidth, "LineWidth");
            lObject.SetLineWidth(lLineWidth);

            uint lColor = default;
            argSerializer.Import_Color(ref lColor, "Color");
            lObject.SetColor(lColor);

            uint lAreaColor = default;
            argSerializer.Import_Color(ref lAreaColor, "AreaColor");
            lObject.SetAreaColor(lAreaColor);

            // As in ImportPie, solid is seeded true while Transparent below is seeded false.
            bool lIsSolid = true;
            argSerializer.Import_Boolean(ref lIsSolid, "IsSolid");
            lObject.SetIsSolid(lIsSolid);

            bool lTransparent = false;
            argSerializer.Import_Boolean(ref lTransparent, "Transparent");
            lObject.SetTransparent(lTransparent);

            string lStrValue = string.Empty;
            argSerializer.Import_DynamicString(ref lStrValue, "UniqueID");
            ((ISchDataObject)lObject).SetUniqueId(lStrValue);
        }

        /// <summary>
        /// An error marker stores only its location and colour after the common graphical fields.
        /// </summary>
        protected override void ExportErrorMarker(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataErrorMarker lObject)
                return;

            argSerializer.Export_Coord(lObject.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObject.GetLocation().Y, "Location.Y");
            argSerializer.Export_Color(lObject.GetColor(), "Color");
        }

        /// <summary>
        /// Reads back the three keys ExportErrorMarker writes: Location.X, Location.Y and Color.
        /// </summary>
        protected override void ImportErrorMarker(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataErrorMarker lObject)
                return;

            rt_basic.TLocation lTempLocation = new rt_basic.TLocation();

            lTempLocation.X = default;
            argSerializer.Import_Coord(ref lTempLocation.X, "Location.X");

            lTempLocation.Y = default;
            argSerializer.Import_Coord(ref lTempLocation.Y, "Location.Y");

            lObject.SetLocation(lTempLocation);

            uint lColor = default;
            argSerializer.Import_Color(ref lColor, "Color");
            lObject.SetColor(lColor);
        }

        /// <summary>
        /// A clipboard container adds only its location to the common graphical fields.
        /// </summary>
        protected override void ExportClipBoard(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataClipBoardContainer lObject)
                return;

            argSerializer.Export_Coord(lObject.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObject.GetLocation().Y, "Location.Y");
        }

        /// <summary>
        /// Reads back the two location keys ExportClipBoard writes and applies them with one
        /// SetLocation call.
        /// </summary>
        protected override void ImportClipBoard(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            if (argObject is not ISchDataClipBoardContainer lObject)
                return;

            rt_basic.TLocation lTempLocation = new rt_basic.TLocation();

            lTempLocation.X = default;
            argSerializer.Import_Coord(ref lTempLocation.X, "Location.X");

            lTempLocation.Y = default;
            argSerializer.Import_Coord(ref lTempLocation.Y, "Location.Y");

            lObject.SetLocation(lTempLocation);
        }

        /// <summary>
        /// Unlike the other exporters, this one does not call ExportGraphicalObject. It writes the
        /// owner fields itself and writes nothing at all for a non-pin object.
        /// </summary>
        protected override void ExportPin(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            if (argObject is not ISchDataPin lObject)
                return;

            // Owner index, owner part id and display mode lead the pin record, each with its own
            // width (long int, short int, byte).
            argSerializer.Export_LongInt(((ISchDataObject)lObject).GetOwnerIndexForSave(), "OwnerIndex");
            argSerializer.Export_ShortInt(lObject.GetOwnerPartId(),                        "OwnerPartId");
            argSerializer.Export_Byte(lObject.GetOwnerPartDisplayMode(),                   "OwnerPartDisplayMode");

            // The four symbol enums and the formal type are each narrowed to a byte, so only their
            // low eight bits are stored.
            argSerializer.Export_Byte((byte)lObject.GetSymbolInnerEdge(), "SymBol_InnerEdge");
            argSerializer.Export_Byte((byte)lObject.GetSymbolOuterEdge(), "SymBol_OuterEdge");
            argSerializer.Export_Byte((byte)lObject.GetSymbolInner(),     "SymBol_Inner");
            argSerializer.Export_Byte((byte)lObject.GetSymbolOuter(),     "SymBol_Outer");

            argSerializer.Export_DynamicString(lObject.GetDescription(), "Description");
            argSerializer.Export_Byte((byte)lObject.GetFormalType(),     "FormalType");

            // Electrical type goes through its own Export_PinElectrical writer rather than a plain
            // byte.
            argSerializer.Export_PinElectrical(lObject.GetElectrical(), "Electrical");

            // PinConglomerate starts from the orientation value in the low bits, and the flags are
            // ORed on top at 0x04 to 0x80. The orientation must therefore fit in bits 0 and 1 to
            // stay clear of the flags. Example: orientation 1, hidden and showing its name gives
            // 0x01|0x04|0x08 = 0x0D.
            byte lByteValue = (byte)lObject.GetOrientation();

            if (lObject.GetIsHidden())
                lByteValue |= 0x04;

            if (lObject.GetShowName())
                lByteValue |= 0x08;

            if (lObject.GetShowDesignator())
                lByteValue |= 0x10;

            // This flag is inverted: 0x20 is set when the pin is not accessible, so an accessible
            // pin leaves the bit clear.
            if (!((ISchDataObject)lObject).GetIsAccessible())
                lByteValue |= 0x20;

            if (((ISchDataGraphicalObject)lObject).GetGraphicallyLocked())
                lByteValue |= 0x40;

            // The top bit records the owner-index-for-save additional-list state alongside the
            // display flags.
            if (((ISchDataObject)lObject).GetOwnerIndexForSaveAdditionalList())
                lByteValue |= 0x80;

            argSerializer.Export_Byte(lByteValue, "PinConglomerate");

            // Pin length and location follow the flags byte, each written as a coordinate.
            argSerializer.Export_Coord(lObject.GetPinLength(),                        "PinLength");
            argSerializer.Export_Coord(((ISchDataGraphicalObject)lObject).GetLocation().X, "Location.X");
            argSerializer.Export_Coord(((ISchDataGraphicalObject)lObject).GetLocation().Y, "Location.Y");

            argSerializer.Export_Color(((ISchDataGraphicalObject)lObject).GetColor(), "Color");

            // Name and Designator use the dynamic-string writer, while the three swap and
            // default-value fields below use Export_String and SwapIdPair the ASCII-only writer.
            argSerializer.Export_DynamicString(lObject.GetName(),        "Name");
            argSerializer.Export_DynamicString(lObject.GetDesignator(),  "Designator");

            argSerializer.Export_String(lObject.GetSwapIdPin(),          "SwapIdPin");
            argSerializer.Export_String(lObject.GetSwapIdPartAndPartPin(), "SwapIDPart");
            argSerializer.Export_String(lObject.GetDefaultValue(),       "DefaultValue");
            argSerializer.Export_ASCIIOnlyString(lObject.GetSwapIdPair(), "SwapIdPair");

            // --- Pin Name and Designator --- props

            if ((lObject.GetNamePositionMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom) ||
                (lObject.GetNameFontMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom))
            {
                // The flags byte is reset to 0 and reused for the pin-name position byte. It is
                // written only when the name position or font mode is custom, so default pins
                // carry none of these keys.
                lByteValue = 0;

                if (lObject.GetNamePositionMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                {
                    // Layout: 0x01 custom position, 0x02 anchor at the pin symbol, bits 2–3 the
                    // rotation-relative value, 0x10 custom font.
                    lByteValue |= 0x01;

                    if (lObject.GetNameCustomRotationAnchor() == Rt_Schematic.TPinTextRotationAnchor.tsaPinSymbol)
                        lByteValue |= 0x02;

                    // The rotation-relative value is shifted into bits 2–3 and masked with 12,
                    // keeping only its low two bits. Example: value 1 gives 0x04, value 5 gives
                    // (5<<2)&12 = 4.
                    lByteValue |= (byte)(((byte)lObject.GetNameCustomRotationRelative() << 2) & 12);
                }

                if (lObject.GetNameFontMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                    lByteValue |= 0x10;

                // Example: custom position anchored at the symbol with relative 1, plus custom
                // font, gives 0x01|0x02|0x04|0x10 = 0x17. A reader needs bits 0x01 and 0x10 to
                // know which of the keys below follow.
                argSerializer.Export_ASCIIOnlyByte(lByteValue, "PinName_PositionConglomerate");

                // The two margins are written only in custom position mode, matching bit 0x01 of
                // the byte just written.
                if (lObject.GetNamePositionMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                {
                    argSerializer.Export_ASCIIOnlyCoord(lObject.GetNameCustomPositionHorizontalMargin(), "Name_CustomPosition_Margin");
                    argSerializer.Export_ASCIIOnlyCoord(lObject.GetNameCustomPositionVerticalMargin(), "Name_CustomPosition_VerticalMargin");
                }

                // Font id and colour are written only in custom font mode, matching bit 0x10.
                if (lObject.GetNameFontMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                {
                    argSerializer.Export_ASCIIOnlyFontID(lObject.GetNameCustomFontID(), "Name_CustomFontID");
                    argSerializer.Export_ASCIIOnlyColor(lObject.GetNameCustomColor(), "Name_CustomColor");
                }
            }

            // The designator uses the same byte layout and the same conditional keys as the pin
            // name, under its own key names.
            if ((lObject.GetDesignatorPositionMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom) ||
                (lObject.GetDesignatorFontMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom))
            {
                // The byte is reset here as well, so no bits from the name block carry over.
                lByteValue = 0;

                if (lObject.GetDesignatorPositionMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                {
                    lByteValue |= 0x01;

                    if (lObject.GetDesignatorCustomRotationAnchor() == Rt_Schematic.TPinTextRotationAnchor.tsaPinSymbol)
                        lByteValue |= 0x02;

                    // The same masking applies here: only the low two bits of the
                    // rotation-relative value reach bits 2–3.
                    lByteValue |= (byte)(((byte)lObject.GetDesignatorCustomRotationRelative() << 2) & 12);
                }

                if (lObject.GetDesignatorFontMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                    lByteValue |= 0x10;

                // Written only when the designator position or font mode is custom, as with the
                // name block.
                argSerializer.Export_ASCIIOnlyByte(lByteValue, "PinDesignator_PositionConglomerate");

                if (lObject.GetDesignatorPositionMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                {
                    argSerializer.Export_ASCIIOnlyCoord(lObject.GetDesignatorCustomPositionHorizontalMargin(), "Designator_CustomPosition_Margin");
                    argSerializer.Export_ASCIIOnlyCoord(lObject.GetDesignatorCustomPositionVerticalMargin(), "Designator_CustomPosition_VerticalMargin");
                }

                if (lObject.GetDesignatorFontMode() == Rt_Schematic.TPinItemMode.ePinItemMode_Custom)
                {
                    argSerializer.Export_ASCIIOnlyFontID(lObject.GetDesignatorCustomFontID(), "Designator_CustomFontID");
                    argSerializer.Export_ASCIIOnlyColor(lObject.GetDesignatorCustomColor(), "Designator_CustomColor");
                }
            }

            // --- rest of props

            argSerializer.Export_ASCIIOnlyByte((byte)lObject.GetSymbolLineWidth(),        "SymBol_LineWidth");
            // Package length and propagation delay come after the symbol line width and are
            // written with the ASCII-only writers.
            argSerializer.Export_ASCIIOnlyCoord(lObject.GetPinPackageLength(),            "PinPackageLength");
            argSerializer.Export_ASCIIOnlyDouble(lObject.GetPropagationDelay(),           "PinPropagationDelay");

            // UniqueID is written only when the serializer is a SchDataSerializer whose file id
            // DocumentUtils treats as a document object id. With any other serializer or file id,
            // the pin record has no UniqueID key.
            DataModel.Serialization.SchDataSerializer? lSerializer = argSerializer as DataModel.Serialization.SchDataSerializer;
            if (lSerializer != null && DocumentUtils.IsDocumentObjectId(lSerializer.GetFileId()))
            {
                argSerializer.Export_DynamicString(((ISchDataObject)lObject).GetUniqueId(), "UniqueID");
            }

            // This flag sits between the optional UniqueID and the alternate function lists.
            argSerializer.Export_ASCIIOnlyBoolean(lObject.GetHidePinNameAsFunction(), "HidePinNameAsFunction");

            // Selected functions are written before defined ones. Each list goes through
            // ExportAlternatePinFunctions with its own count key and item key name.
            ExportAlternatePinFunctions(lObject.GetSelectedFunctions(), argSerializer, "PinSelectedFunctionsCount", "PinSelectedFunction");
            ExportAlternatePinFunctions(lObject.GetDefinedFunctions(),  argSerializer, "PinDefinedFunctionsCount", "PinDefinedFunction");

            // The symbolic name and its show-as-function flag are read from properties rather than
            // getter methods.
            argSerializer.Export_ASCIIOnlyString(lObject.SymbolicName, "PinSymbolicName");
            argSerializer.Export_ASCIIOnlyBoolean(lObject.ShowSymbolicNameAsFunction, "ShowPinSymbolicNameAsFunction");

            // A second serializer check with the same test gates IsSchematicBlockObject, which is
            // read from argObject, the same instance as lObject.
            SchDataSerializer? lSerializer2 = argSerializer as SchDataSerializer;
            if (lSerializer2 != null && DocumentUtils.IsDocumentObjectId(lSerializer2.GetFileId()))
            {
                argSerializer.Export_Boolean(argObject.GetIsSchematicBlockObject(), "IsSchematicBlockObject");
            }
        }
    }
}
