/*
 * Converts schematic net objects (pins, ports, junctions, text labels, hyperlinks, net labels and
 * sheet file names) to and from named fields of an ISchDataSerializer for the V5 format. Each
 * method casts the incoming object to its specific data interface and returns quietly when the
 * cast fails, so an object of the wrong type simply gets no type-specific fields. Every method
 * except the pin import first passes the object to the shared graphical-object export or import,
 * so those base fields come before the type-specific ones. Imports declare a local holding a
 * fallback value, pass it by ref to a typed reader and then push it into the object through a
 * setter. Hyperlinks reuse the label routines unchanged.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        #region Import
        /// <summary>
        /// Rebuilds a pin from a sequence of named fields. Unlike the other imports here, it does
        /// not call ImportGraphicalObject first. Which fields it reads depends on the data: two
        /// position and font bytes decide whether custom margin and font fields follow, and two
        /// fields are read only when the serializer's file id is a document object id.
        /// </summary>
        protected override void ImportPin(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            var argPin = argObject as ISchDataPin;
            if (argPin == null)
            {
                return;
            }

            // Because the value goes in by ref, the starting value of each local is what reaches
            // the setter whenever the reader leaves it unchanged. Here that is owner index 0 and
            // owner part id -1.
            int OwnerIndex = 0;
            // The owner index is read as a long integer and the part id as a short integer,
            // although both land in int locals.
            argSerializer.Import_LongInt(ref OwnerIndex, "OwnerIndex");
            argPin.SetOwnerIndexForSave(OwnerIndex);

            int OwnerPartID = -1;
            argSerializer.Import_ShortInt(ref OwnerPartID, "OwnerPartId");
            argPin.SetOwnerPartId(OwnerPartID);

            byte OwnerPartDisplayMode = 0;
            argSerializer.Import_Byte(ref OwnerPartDisplayMode, "OwnerPartDisplayMode");
            argPin.SetOwnerPartDisplayMode(OwnerPartDisplayMode);

            byte InnerEdge = 0;
            argSerializer.Import_Byte(ref InnerEdge, "SymBol_InnerEdge");
            // The four symbol bytes are cast straight to TIeeeSymbol without a range check, so any
            // byte value passes through, including values outside the enum's named members.
            argPin.SetSymbolInnerEdge((TIeeeSymbol)InnerEdge);

            byte OuterEdge = 0;
            argSerializer.Import_Byte(ref OuterEdge, "SymBol_OuterEdge");
            argPin.SetSymbolOuterEdge((TIeeeSymbol)OuterEdge);

            byte Inner = 0;
            argSerializer.Import_Byte(ref Inner, "SymBol_Inner");
            argPin.SetSymbolInner((TIeeeSymbol)Inner);

            byte Outer = 0;
            argSerializer.Import_Byte(ref Outer, "SymBol_Outer");
            argPin.SetSymbolOuter((TIeeeSymbol)Outer);

            string Description = string.Empty;
            argSerializer.Import_DynamicString(ref Description, "Description");
            argPin.SetDescription(Description);

            byte FormalType = 0;
            argSerializer.Import_Byte(ref FormalType, "FormalType");
            // The formal type byte is also cast without checking, so the same pass-through applies
            // to TStdLogicState.
            argPin.SetFormalType((SCHInterfaces.TStdLogicState)FormalType);

            TPinElectrical eElectrical = TPinElectrical.eElectricPassive;
            // Electrical type has its own reader. If that reader leaves the value untouched, the
            // pin stays passive.
            argSerializer.Import_PinElectrical(ref eElectrical, "Electrical");
            argPin.SetElectrical(eElectrical);

            byte Conglomerate = 0;
            // One byte packs orientation and several flags. Bits 0-1 are orientation, 0x04 is
            // hidden, 0x08 is show name, 0x10 is show designator, 0x20 is inaccessible, 0x40 is locked and 0x80 is
            // the additional-list owner flag. For example, 0x1D gives orientation 1, hidden, name
            // shown, designator shown and accessible.
            argSerializer.Import_Byte(ref Conglomerate, "PinConglomerate");
            // Masking with 0x03 keeps only the two low bits, so orientation is always 0 to 3
            // whatever else the byte holds. For 0x62 this gives orientation 2, and the set bits
            // 0x20 and 0x40 make the pin inaccessible and graphically locked, while hidden, name
            // and designator stay off.
            argPin.SetOrientation((TRotationBy90)((byte)Conglomerate & 0x03));
            argPin.SetIsHidden((Conglomerate & 0x04) != 0);
            argPin.SetShowName((Conglomerate & 0x08) != 0);
            argPin.SetShowDesignator((Conglomerate & 0x10) != 0);
            // This bit is inverted compared with its neighbours: a cleared 0x20 means accessible,
            // so a zero byte yields an accessible pin.
            argPin.SetIsAccessible((Conglomerate & 0x20) == 0);
            argPin.SetGraphicallyLocked((Conglomerate & 0x40) != 0);
            argPin.SetOwnerIndexForSaveAdditionalList((Conglomerate & 0x80) != 0);
            
            // Pin length falls back to 30 coordinate units if the reader leaves it as it was.
            int PinLength = 30;
            argSerializer.Import_Coord(ref PinLength, "PinLength");
            argPin.SetPinLength(PinLength);

            TLocation NewLocation;
            NewLocation.X = 0;
            NewLocation.Y = 0;
            argSerializer.Import_Coord(ref NewLocation.X, "Location.X");
            argSerializer.Import_Coord(ref NewLocation.Y, "Location.Y");
            argPin.SetLocation(NewLocation);

            uint Color = 0;
            argSerializer.Import_Color(ref Color, "Color");
            argPin.SetColor(Color);

            // Name and designator start as "0" rather than empty, so a reader that leaves them
            // unchanged produces "0".
            string Name = "0";
            argSerializer.Import_DynamicString(ref Name, "Name");
            argPin.SetName(Name);

            string Designator = "0";
            argSerializer.Import_DynamicString(ref Designator, "Designator");
            argPin.SetDesignator(Designator);

            string SwapIdPin = "0";
            // SwapIdPin goes through Import_String, not the dynamic-string reader used for the
            // text fields around it.
            argSerializer.Import_String(ref SwapIdPin, "SwapIdPin");
            argPin.SetSwapIdPin(SwapIdPin);

            string SwapIdPart = "0";
            argSerializer.Import_DynamicString(ref SwapIdPart, "SwapIDPart");
            // A single string fills both swap ids through one combined setter.
            argPin.SetSwapIdPartAndPartPin(SwapIdPart);

            string DefaultValue = string.Empty;
            argSerializer.Import_DynamicString(ref DefaultValue, "DefaultValue");
            argPin.SetDefaultValue(DefaultValue);

            string SwapIdPair = string.Empty;
            // From SwapIdPair onward the pin fields use the ASCII-only reader variants.
            argSerializer.Import_ASCIIOnlyString(ref SwapIdPair, "SwapIdPair");
            argPin.SetSwapIdPair(SwapIdPair);
            
            byte pinNameConglomerate = 0;
            // Only bits 0 to 4 of this byte are examined. For 0x1D, custom position is on, bit 1
            // is clear so the anchor is the pin base, rotation is (0x1D & 0x0C) >> 2 = 3, and bit
            // 4 turns on custom font. The two margin fields and the font and colour fields are
            // therefore all read next.
            argSerializer.Import_ASCIIOnlyByte(ref pinNameConglomerate, "PinName_PositionConglomerate");
            
            //If Bit0 of this conglomerate is 1 then divert the name's position into custom position mode ie custom rotation and margins.
            if ((pinNameConglomerate & 0x1) != 0)
            {
                // Margins are read only inside this branch, so with bit 0 clear no margin fields
                // are read for the name.
                argPin.SetNamePositionMode(TPinItemMode.ePinItemMode_Custom);
            
                //Bit1 of conglomerate is the anchor.
                var nameAnchor = ((int)(pinNameConglomerate & 0x2) != 0) ? TPinTextRotationAnchor.PinRotationAnchorOppEnd : TPinTextRotationAnchor.PinRotationAnchorPinBase;
                argPin.SetNameCustomRotationAnchor(nameAnchor);
            
                //Bit2 & Bit3 of conglomerate are the relative rotation which is int.
                var nameRelativeRotation = (TRotationBy90)((pinNameConglomerate & 0xC) >> 2);
                argPin.SetNameCustomRotationRelative(nameRelativeRotation);
            
                //Read margins.
                int margin = 0;
                // The horizontal margin is stored under the plain "Margin" field name and the
                // vertical one under "VerticalMargin".
                argSerializer.Import_ASCIIOnlyCoord(ref margin, "Name_CustomPosition_Margin");
                argPin.SetNameCustomPositionHorizontalMargin(margin);
            
                int margin2 = 0;
                argSerializer.Import_ASCIIOnlyCoord(ref margin2, "Name_CustomPosition_VerticalMargin");
                argPin.SetNameCustomPositionVerticalMargin(margin2);
            }
            else
            {
                // Normal mode reads nothing more, and leaves whatever custom rotation and margin
                // values the pin already holds.
                argPin.SetNamePositionMode(TPinItemMode.PinItemNormal);
            }
            
            //If Bit4 of this conglomerate is 1 then divert the name's font into custom font and color.
            if ((pinNameConglomerate & 0x10) != 0)
            {
                // The font ID and colour are read only in custom font mode. Otherwise neither
                // field is read and the mode is set to normal.
                argPin.SetNameFontMode(TPinItemMode.ePinItemMode_Custom);
                
                int fontID = 0;
                argSerializer.Import_ASCIIOnlyFontID(ref fontID, "Name_CustomFontID");
                argPin.SetNameCustomFontID(fontID);
            
                uint color = 0;
                argSerializer.Import_ASCIIOnlyColor(ref color, "Name_CustomColor");
                argPin.SetNameCustomColor(color);
            }
            else
            {
                argPin.SetNameFontMode(TPinItemMode.PinItemNormal);
            }
            
            byte designatorConglomerate = 0;
            // The designator byte has the same layout as the name byte. For 0x03, custom position
            // is on, bit 1 selects the opposite-end anchor and rotation is 0; bit 4 is clear, so
            // the margins are read but no font fields.
            argSerializer.Import_ASCIIOnlyByte(ref designatorConglomerate, "PinDesignator_PositionConglomerate");
            
            //If Bit0 of this conglomerate is 1 then divert the designator's position into custom position mode ie custom rotation and margins.
            if ((designatorConglomerate & 0x1) != 0)
            {
                argPin.SetDesignatorPositionMode(TPinItemMode.ePinItemMode_Custom);
            
                //Bit1 of conglomerate is the anchor.
                var designatorAnchor = ((int)(designatorConglomerate & 0x2) != 0) ? TPinTextRotationAnchor.PinRotationAnchorOppEnd : TPinTextRotationAnchor.PinRotationAnchorPinBase;
                argPin.SetDesignatorCustomRotationAnchor(designatorAnchor);
            
                //Bit2 & Bit3 of conglomerate are the relative rotation which is int.
                var designatorRelativeRotation = (TRotationBy90)((designatorConglomerate & 0xC) >> 2);
                argPin.SetDesignatorCustomRotationRelative(designatorRelativeRotation);
            
                //Read margins.
                int margin = 0;
                // As with the name, the horizontal margin uses the unqualified "Margin" field
                // name.
                argSerializer.Import_ASCIIOnlyCoord(ref margin, "Designator_CustomPosition_Margin");
                argPin.SetDesignatorCustomPositionHorizontalMargin(margin);
            
                int margin2 = 0;
                argSerializer.Import_ASCIIOnlyCoord(ref margin2, "Designator_CustomPosition_VerticalMargin");
                argPin.SetDesignatorCustomPositionVerticalMargin(margin2);
            }
            else
            {
                argPin.SetDesignatorPositionMode(TPinItemMode.PinItemNormal);
            }
            
            //If Bit4 of this conglomerate is 1 then divert the designator's font into custom font and color.
            if ((designatorConglomerate & 0x10) != 0)
            {
                argPin.SetDesignatorFontMode(TPinItemMode.ePinItemMode_Custom);
                
                int fontID = 0;
                argSerializer.Import_ASCIIOnlyFontID(ref fontID, "Designator_CustomFontID");
                argPin.SetDesignatorCustomFontID(fontID);
            
                uint color = 0;
                argSerializer.Import_ASCIIOnlyColor(ref color, "Designator_CustomColor");
                argPin.SetDesignatorCustomColor(color);
            }
            else
            {
                argPin.SetDesignatorFontMode(TPinItemMode.PinItemNormal);
            }
            
            byte symbolLineWidth = 0;
            argSerializer.Import_ASCIIOnlyByte(ref symbolLineWidth, "SymBol_LineWidth");
            // The line width byte is cast to TSize without a range check, just as the symbol bytes
            // are.
            argPin.SetSymbolLineWidth((TSize)symbolLineWidth);
            
            int pinPackageLength = 0;
            // Package length defaults to 0 and propagation delay to 0.0 when their readers leave
            // them unchanged.
            argSerializer.Import_ASCIIOnlyCoord(ref pinPackageLength, "PinPackageLength");
            argPin.SetPinPackageLength(pinPackageLength);
            
            double pinPropagationDelay = 0.0;
            argSerializer.Import_ASCIIOnlyDouble(ref pinPropagationDelay, "PinPropagationDelay");
            argPin.SetPropagationDelay(pinPropagationDelay);
            
            // UniqueID is read only when the serializer is the concrete SchDataSerializer and
            // DocumentUtils accepts its file id as a document object id. For any other serializer
            // type or file id the field is not read and the pin keeps its existing unique id.
            var fileIdSerializer = argSerializer as SchDataSerializer;
            if (fileIdSerializer != null && DocumentUtils.IsDocumentObjectId(fileIdSerializer.GetFileId()))
            {
                string uniqueId = string.Empty;
                argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
                argPin.SetUniqueId(uniqueId);
            }
            
            bool hidePinNameAsFunction = false;
            argSerializer.Import_ASCIIOnlyBoolean(ref hidePinNameAsFunction, "HidePinNameAsFunction");
            argPin.SetHidePinNameAsFunction(hidePinNameAsFunction);

            // Selected functions are imported before defined ones, each with its own count field
            // name and item field name. No return value is kept, so the imported functions can
            // only end up in the collections that GetSelectedFunctions and GetDefinedFunctions
            // hand over.
            ImportAlternatePinFunctions(argPin.GetSelectedFunctions(), argSerializer, "PinSelectedFunctionsCount", "PinSelectedFunction");
            ImportAlternatePinFunctions(argPin.GetDefinedFunctions(), argSerializer, "PinDefinedFunctionsCount", "PinDefinedFunction");

            var symbolicName = string.Empty;
            argSerializer.Import_ASCIIOnlyString(ref symbolicName, "PinSymbolicName");
            // Symbolic name and its display flag are set through properties rather than setter
            // methods.
            argPin.SymbolicName = symbolicName;

            var showSymbolicNameAsFunction = false;
            argSerializer.Import_ASCIIOnlyBoolean(ref showSymbolicNameAsFunction, "ShowPinSymbolicNameAsFunction");
            argPin.ShowSymbolicNameAsFunction = showSymbolicNameAsFunction;

            fileIdSerializer = argSerializer as SchDataSerializer;
            // This repeats the document-object-id test used for UniqueID and guards the last pin
            // field. That field is read with plain Import_Boolean rather than the ASCII-only
            // variant.
            if (fileIdSerializer != null && DocumentUtils.IsDocumentObjectId(fileIdSerializer.GetFileId()))
            {
                var isSchematicBlockObject = false;
                argSerializer.Import_Boolean(ref isSchematicBlockObject, "IsSchematicBlockObject");
                argPin.SetIsSchematicBlockObject(isSchematicBlockObject);
            }
        }

        /// <summary>
        /// Writes the graphical base fields first, then the port's own fields. If the object is not
        /// an ISchDataPort, only the base fields are written.
        /// </summary>
        protected override void ExportPort(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            var port = argObject as ISchDataPort;
            if (port == null)
            {
                return;
            }

            argSerializer.Export_PortArrowStyle(port.GetStyle(), "Style");
            argSerializer.Export_PortIO(port.GetIOType(), "IOType");
            argSerializer.Export_HorizontalAlign(port.GetAlignment(), "Alignment");
            // Location is written as two separate coordinate fields, X then Y, which ImportPort
            // reads back into one TLocation.
            argSerializer.Export_Coord(port.GetWidth(), "Width");
            argSerializer.Export_Coord(port.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(port.GetLocation().Y, "Location.Y");
            argSerializer.Export_Color(port.GetColor(), "Color");
            argSerializer.Export_FontID(port.GetFontID(), "FontID");
            argSerializer.Export_Color(port.GetAreaColor(), "AreaColor");
            argSerializer.Export_Color(port.GetTextColor(), "TextColor");
            argSerializer.Export_DynamicString(port.GetName(), "Name");
            argSerializer.Export_DynamicString(port.GetHarnessType(), "HarnessType");
            argSerializer.Export_DynamicString(port.GetUniqueId(), "UniqueID");
            argSerializer.Export_Coord(port.GetHeight(), "Height");
            argSerializer.Export_Size(port.GetBorderWidth(), "BorderWidth");
            argSerializer.Export_Boolean(port.GetAutoSize(), "AutoSize");
            argSerializer.Export_DynamicString(port.ObjectDefinitionId, "ObjectDefinitionId");
            // The file stores the inverse of ShowNetName, so a port that shows its net name writes
            // PortNameIsHidden as false. ImportPort negates the value back.
            argSerializer.Export_Boolean(!port.ShowNetName, "PortNameIsHidden");
            // Cross-sheet default-hidden data is written after every other port field.
            ExportDefaultCrossSheetHidden(port, argSerializer);
        }

        /// <summary>
        /// Reads the graphical base fields first, then the port fields, normalising arrow style and
        /// height before they reach the port.
        /// </summary>
        protected override void ImportPort(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            var port = argObject as ISchDataPort;
            if (port == null)
            {
                return;
            }

            var style = TPortArrowStyle.ePortLeft;
            argSerializer.Import_PortArrowStyle(ref style, "Style");
            // Style collapses to just two values. Left, left-right, right and none all become
            // ePortLeft, and any other imported style becomes eArrowStyleHarness. A file storing
            // ePortRight therefore loads as ePortLeft.
            style = style == TPortArrowStyle.ePortLeft ||
                    style == TPortArrowStyle.ePortLeftRight || 
                    style == TPortArrowStyle.ePortRight || 
                    style == TPortArrowStyle.ePortNone
                  ? TPortArrowStyle.ePortLeft
                  : TPortArrowStyle.eArrowStyleHarness;
            port.SetStyle(style);

            var arrIOType = TPortIO.ePortUnspecified;
            argSerializer.Import_PortIO(ref arrIOType, "IOType");
            port.SetIOType(arrIOType);

            var align = THorizontalAlign.eLeftAlign;
            argSerializer.Import_HorizontalAlign(ref align, "Alignment");
            port.SetAlignment(align);

            int width = 50;
            argSerializer.Import_Coord(ref width, "Width");
            port.SetWidth(width);

            TLocation NewLocation;
            NewLocation.X = 0;
            NewLocation.Y = 0;
            argSerializer.Import_Coord(ref NewLocation.X, "Location.X");
            argSerializer.Import_Coord(ref NewLocation.Y, "Location.Y");
            port.SetLocation(NewLocation);

            uint NewColor = 0;
            argSerializer.Import_Color(ref NewColor, "Color");
            port.SetColor(NewColor);

            uint AreaColor = 0;
            argSerializer.Import_Color(ref AreaColor, "AreaColor");
            port.SetAreaColor(AreaColor);

            uint TextColor = 0;
            argSerializer.Import_Color(ref TextColor, "TextColor");
            port.SetTextColor(TextColor);

            // The font ID falls back to 1 and the name to "Port" if their readers leave them
            // unchanged.
            int fontID = 1;
            argSerializer.Import_FontID(ref fontID, "FontID");
            port.SetFontID(fontID);

            string Name = "Port";
            argSerializer.Import_DynamicString(ref Name, "Name");
            port.SetName(Name);

            string HarnessType = string.Empty;
            argSerializer.Import_DynamicString(ref HarnessType, "HarnessType");
            port.SetHarnessType(HarnessType);

            string UniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref UniqueID, "UniqueID");
            port.SetUniqueId(UniqueID);

            int Height = 0;
            argSerializer.Import_Coord(ref Height, "Height");
            // A height that is zero or negative is replaced with 1000000. For example, 0 or -5
            // becomes 1000000 while 200 stays 200, so an unread height (still 0) also ends up as
            // 1000000.
            Height = (Height > 0) ? Height : 1000000;
            port.SetHeight(Height);

            TSize NewBorderWidth = TSize.eZeroSize;
            argSerializer.Import_Size(ref NewBorderWidth, "BorderWidth");
            port.SetBorderWidth(NewBorderWidth);

            bool AutoSize = false;
            argSerializer.Import_Boolean(ref AutoSize, "AutoSize");
            port.SetAutoSize(AutoSize);

            string ObjectDefinitionId = string.Empty;
            argSerializer.Import_DynamicString(ref ObjectDefinitionId, "ObjectDefinitionId");
            port.ObjectDefinitionId = ObjectDefinitionId;

            bool PortNameIsHidden = false;
            argSerializer.Import_Boolean(ref PortNameIsHidden, "PortNameIsHidden");
            // The stored flag is a hidden flag, so it is negated to get ShowNetName. With no
            // change from the reader the flag stays false and the net name is shown.
            port.ShowNetName = !PortNameIsHidden;
            // Cross-sheet default-hidden data is imported last, after every other port field.
            ImportDefaultCrossSheetHidden(port, argSerializer);
        }

        /// <summary>
        /// Writes the graphical base fields, then location, size, colour, lock state and unique id.
        /// The fields follow the same order and names that ImportJunction reads.
        /// </summary>
        protected override void ExportJunction(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            var junction = argObject as ISchDataJunction;
            if (junction == null)
            {
                return;
            }

            argSerializer.Export_Coord(junction.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(junction.GetLocation().Y, "Location.Y");
            argSerializer.Export_Size(junction.GetSize(), "Size");
            argSerializer.Export_Color(junction.GetColor(), "Color");
            argSerializer.Export_Boolean(junction.GetLocked(), "Locked");
            argSerializer.Export_DynamicString(junction.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Mirrors ExportJunction, reading each field into a local with a fallback and then
        /// applying it.
        /// </summary>
        protected override void ImportJunction(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            var junction = argObject as ISchDataJunction;
            if (junction == null)
            {
                return;
            }

            TLocation NewLocation;
            NewLocation.X = 0;
            NewLocation.Y = 0;
            argSerializer.Import_Coord(ref NewLocation.X, "Location.X");
            argSerializer.Import_Coord(ref NewLocation.Y, "Location.Y");
            junction.SetLocation(NewLocation);

            TSize NewSize = TSize.eZeroSize;
            argSerializer.Import_Size(ref NewSize, "Size");
            junction.SetSize(NewSize);

            uint NewColor = 0;
            argSerializer.Import_Color(ref NewColor, "Color");
            junction.SetColor(NewColor);

            // Lock state starts as true, so a junction whose Locked field leaves the local
            // unchanged is imported as locked.
            bool NewLocked = true;
            argSerializer.Import_Boolean(ref NewLocked, "Locked");
            junction.SetLocked(NewLocked);

            string UniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref UniqueID, "UniqueID");
            junction.SetUniqueId(UniqueID);
        }

        /// <summary>
        /// Writes the full label format, Text included.
        /// </summary>
        protected override void ExportLabel(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportLabel(argSerializer, argObject, true);
        }

        /// <summary>
        /// Shared label writer. includeText controls only whether the Text field is written; every
        /// other field is written either way. ImportLabel takes the same flag, so passing the same
        /// value to both keeps the written and read field sets equal.
        /// </summary>
        private void ExportLabel(ISchDataSerializer argSerializer, ISchDataObject argObject, bool includeText)
        {
            ExportGraphicalObject(argSerializer, argObject);

            var label = argObject as ISchDataLabel;
            if (label == null)
            {
                return;
            }

            argSerializer.Export_Coord(label.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(label.GetLocation().Y, "Location.Y");
            argSerializer.Export_RotationBy90(label.GetOrientation(), "Orientation");
            argSerializer.Export_TextJustification(label.GetJustification(), "Justification");
            argSerializer.Export_Color(label.GetColor(), "Color");
            argSerializer.Export_FontID(label.GetFontID(), "FontID");
            if (includeText)
            {
                argSerializer.Export_DynamicString(label.GetText(), "Text");
            }
            argSerializer.Export_Boolean(label.GetIsMirrored(), "IsMirrored");
            // URL is written after IsMirrored and before UniqueID. The net label format has no URL
            // field.
            argSerializer.Export_DynamicString(label.GetUrl(), "URL");
            argSerializer.Export_DynamicString(label.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads the full label format, Text included.
        /// </summary>
        protected override void ImportLabel(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportLabel(argSerializer, argObject, true);
        }

        /// <summary>
        /// Mirrors the private ExportLabel overload. When includeText is false the Text field is
        /// not read and the label keeps its current text.
        /// </summary>
        private void ImportLabel(ISchDataSerializer argSerializer, ISchDataObject argObject, bool includeText)
        {
            ImportGraphicalObject(argSerializer, argObject);

            var label = argObject as ISchDataLabel;
            if (label == null)
            {
                return;
            }

            TLocation NewLocation;
            NewLocation.X = 0;
            NewLocation.Y = 0;
            argSerializer.Import_Coord(ref NewLocation.X, "Location.X");
            argSerializer.Import_Coord(ref NewLocation.Y, "Location.Y");
            label.SetLocation(NewLocation);

            // When the readers leave them unchanged, orientation falls back to no rotation and
            // justification to bottom-left. Net labels use the same fallbacks.
            TRotationBy90 NewOrientation = TRotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref NewOrientation, "Orientation");
            label.SetOrientation(NewOrientation);

            TTextJustification NewJustification = TTextJustification.eJustify_BottomLeft;
            argSerializer.Import_TextJustification(ref NewJustification, "Justification");
            label.SetJustification(NewJustification);

            uint NewColor = 0;
            argSerializer.Import_Color(ref NewColor, "Color");
            label.SetColor(NewColor);

            int NewFontID = 1;
            argSerializer.Import_FontID(ref NewFontID, "FontID");
            label.SetFontID(NewFontID);

            if (includeText)
            {
                // Text falls back to the literal "Text" rather than an empty string.
                string NewText = "Text";
                argSerializer.Import_DynamicString(ref NewText, "Text");
                label.SetText(NewText);
            }

            bool NewIsMirrored = false;
            argSerializer.Import_Boolean(ref NewIsMirrored, "IsMirrored");
            label.SetIsMirrored(NewIsMirrored);

            string NewURL = string.Empty;
            argSerializer.Import_DynamicString(ref NewURL, "URL");
            label.SetUrl(NewURL);

            string UniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref UniqueID, "UniqueID");
            label.SetUniqueId(UniqueID);
        }

        /// <summary>
        /// A hyperlink is written in exactly the label format, URL included. Fields beyond the
        /// graphical base are written only if the object also implements ISchDataLabel.
        /// </summary>
        protected override void ExportHyperlink(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportLabel(argSerializer, argObject);
        }

        /// <summary>
        /// Reads a hyperlink back through the label reader, with the same ISchDataLabel cast
        /// requirement.
        /// </summary>
        protected override void ImportHyperlink(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportLabel(argSerializer, argObject);
        }

        /// <summary>
        /// Writes the same leading fields as a label, from location through IsMirrored, followed by
        /// UniqueID with no URL field.
        /// </summary>
        protected override void ExportNetLabel(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            var netLbl = argObject as ISchDataNetLabel;
            if (netLbl == null)
            {
                return;
            }

            argSerializer.Export_Coord(netLbl.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(netLbl.GetLocation().Y, "Location.Y");
            argSerializer.Export_RotationBy90(netLbl.GetOrientation(), "Orientation");
            argSerializer.Export_TextJustification(netLbl.GetJustification(), "Justification");
            argSerializer.Export_Color(netLbl.GetColor(), "Color");
            argSerializer.Export_FontID(netLbl.GetFontID(), "FontID");
            argSerializer.Export_DynamicString(netLbl.GetText(), "Text");
            argSerializer.Export_Boolean(netLbl.GetIsMirrored(), "IsMirrored");
            argSerializer.Export_DynamicString(netLbl.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Mirrors ExportNetLabel field for field.
        /// </summary>
        protected override void ImportNetLabel(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject(argSerializer, argObject);

            var netLbl = argObject as ISchDataNetLabel;
            if (netLbl == null)
            {
                return;
            }

            TLocation NewLocation;
            NewLocation.X = 0;
            NewLocation.Y = 0;
            argSerializer.Import_Coord(ref NewLocation.X, "Location.X");
            argSerializer.Import_Coord(ref NewLocation.Y, "Location.Y");
            netLbl.SetLocation(NewLocation);

            TRotationBy90 NewOrientation = TRotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref NewOrientation, "Orientation");
            netLbl.SetOrientation(NewOrientation);

            TTextJustification NewJustification = TTextJustification.eJustify_BottomLeft;
            argSerializer.Import_TextJustification(ref NewJustification, "Justification");
            netLbl.SetJustification(NewJustification);

            uint NewColor = 0;
            argSerializer.Import_Color(ref NewColor, "Color");
            netLbl.SetColor(NewColor);

            int NewFontID = 1;
            argSerializer.Import_FontID(ref NewFontID, "FontID");
            netLbl.SetFontID(NewFontID);

            // Text falls back to "NetLabel" if the reader leaves it unchanged.
            string NewText = "NetLabel";
            argSerializer.Import_DynamicString(ref NewText, "Text");
            netLbl.SetText(NewText);

            bool NewIsMirrored = false;
            argSerializer.Import_Boolean(ref NewIsMirrored, "IsMirrored");
            netLbl.SetIsMirrored(NewIsMirrored);

            string UniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref UniqueID, "UniqueID");
            netLbl.SetUniqueId(UniqueID);
        }

        /// <summary>
        /// Writes the graphical base fields, then the sheet file name's text, placement and anchor
        /// fields.
        /// </summary>
        protected override void ExportSheetFileName(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);

            var sheetFileName = argObject as ISchDataSheetFileName;
            if (sheetFileName == null)
            {
                return;
            }

            argSerializer.Export_Coord(sheetFileName.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(sheetFileName.GetLocation().Y, "Location.Y");
            argSerializer.Export_RotationBy90(sheetFileName.GetOrientation(), "Orientation");
            argSerializer.Export_TextJustification(sheetFileName.GetJustification(), "Justification");
            argSerializer.Export_Color(sheetFileName.GetColor(), "Color");
            argSerializer.Export_FontID(sheetFileName.GetFontID(), "FontID");
            // The hidden flag comes before Text here, unlike the label formats, which have no
            // hidden field.
            argSerializer.Export_Boolean(sheetFileName.GetIsHidden(), "IsHidden");
            argSerializer.Export_DynamicString(sheetFileName.GetText(), "Text");
            argSerializer.Export_Boolean(sheetFileName.GetIsMirrored(), "IsMirrored");
            // Auto-position is stored inverted as NotAutoPosition, so an auto-positioned name
            // writes false.
            argSerializer.Export_Boolean(!sheetFileName.GetAutoPosition(), "NotAutoPosition");
            argSerializer.Export_TextHorizontalAnchor(sheetFileName.GetTextHorzAnchor(), "TextHorzAnchor");
            argSerializer.Export_TextVerticalAnchor(sheetFileName.GetTextVertAnchor(), "TextVertAnchor");
            argSerializer.Export_DynamicString(sheetFileName.GetUniqueId(), "UniqueID");
        }
        #endregion
    }
}
