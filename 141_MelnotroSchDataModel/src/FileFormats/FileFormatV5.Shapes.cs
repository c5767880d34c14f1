/*
 * Reads and writes the shape-like schematic primitives through an ISchDataSerializer, one named
 * key per property: power ports and cross-sheet connectors, no-ERC markers, rectangles, rounded
 * rectangles, images, lines, bus entries and text frames, plus the designator auto-position flag.
 * Each export or import first passes the object to the shared graphical-object routine (or the
 * parameter routine for designators). It then casts the object to its specific interface and
 * returns early if the cast fails, so a mismatched object gets only the common part. Import
 * methods seed a local with a starting value, pass it by ref to the serializer, and then push it
 * into the object through its setter. A value survives a round trip only if both sides use the
 * same key string.
 */
using System;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.FileFormats {
    // ============================================================================================
    //
    // The class FileFormatV5 implements the specific file format for schematic primitives.
    //
    // This file format shall be used as the default file format for schematic sheets, symbols,
    // managed content and placed instances.
    //
    // ============================================================================================

    public sealed partial class FileFormatV5 : FileFormatBase {

        // ========================================================================================
        protected override void ImportDesignator(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Parameter fields are read first. The designator flag below is read only when the
            // object also implements ISchDataDesignator.
            ImportParameter(argSerializer, argObject);
            if (argObject is not ISchDataDesignator lObj) {
                return;
            }
            // The stored key is the negation of auto position, so a stored true turns auto
            // positioning off. If the serializer leaves the local at false, SetAutoPosition(true)
            // follows.
            var tmpNotAutoPosition = false;
            argSerializer.Import_Boolean(ref tmpNotAutoPosition, "OverrideNotAutoPosition");
            lObj.SetAutoPosition(!tmpNotAutoPosition);
        }


        // ========================================================================================
        protected override void ExportPower(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical-object fields are written before the cast, so an object that is not
            // ISchDataPower still gets them and nothing more.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataPower lObj) {
                return;
            }

            // Style and ShowNetName belong together: ShowNetName is written with the _WithDefault
            // call, and ImportPower derives that default from the style it has just read.
            argSerializer.Export_PowerObjectStyle(lObj.GetStyle(), "Style");
            argSerializer.Export_Boolean_WithDefault(lObj.GetShowNetName(), "ShowNetName");

            // ----------------------------------------------------------------------------
            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            // Location is written as two separate coordinate keys. Orientation and Color follow in
            // the same order in which ImportPower reads them.
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_RotationBy90(lObj.GetOrientation(), "Orientation");
            argSerializer.Export_Color(lObj.GetColor(), "Color");

            // A font id of 0 is not written at all. ImportPower resets the id to 0 whenever
            // Import_FontID reports failure, so 0 survives the round trip through the key's
            // absence.
            if (lObj.GetFontID() != 0) {
                argSerializer.Export_FontID(lObj.GetFontID(), "FontID");
            }

            // Text, the cross-sheet flag and both identifiers are written as plain key/value
            // pairs. ImportPower reads them back under the same keys and in the same order.
            argSerializer.Export_DynamicString(lObj.GetText(), "Text");
            argSerializer.Export_Boolean(lObj.GetIsCrossSheetConnector(), "IsCrossSheetConnector");
            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
            argSerializer.Export_DynamicString(lObj.ObjectDefinitionId, "ObjectDefinitionId");

            // ----------------------------------------------------------------------------
            ExportDefaultCrossSheetHidden(lObj, argSerializer);
        }


        // ========================================================================================
        protected override void ImportPower(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical-object fields are read before the cast, so even an object that is not a
            // power object receives them.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataPower lObj) {
                return;
            }

            // The style must be read and applied before ShowNetName, because the ShowNetName
            // default is computed from it.
            TPowerObjectStyle lPowerObjectStyle = default;

            argSerializer.Import_PowerObjectStyle(ref lPowerObjectStyle, "Style");
            lObj.SetStyle(lPowerObjectStyle);

            // Example: a style found in cGroundTypeSet gives false, and any other style gives
            // true. The computed value serves both as the starting value and as the default passed
            // to the serializer.
            var lShowNetName = !Rt_Schematic.Consts.cGroundTypeSet.Contains(lPowerObjectStyle); // style dependent default value is more fancy
            argSerializer.Import_Boolean_WithDefault(ref lShowNetName, "ShowNetName", lShowNetName);
            lObj.SetShowNetName(lShowNetName);
            
            // ----------------------------------------------------------------------------
            TLocation tmpLocation;
            tmpLocation.X = 0;  // initial value required for ModelImportHelper.TryImport
            tmpLocation.Y = 0;  // ditto
            // X and Y are read separately into the fields of one TLocation. The location is
            // applied as a whole only after both reads.
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            TRotationBy90 tmpRotation = TRotationBy90.eRotate0;    // initial value required for ModelImportHelper.TryImport
            argSerializer.Import_RotationBy90(ref tmpRotation, "Orientation");
            lObj.SetOrientation(tmpRotation);
            uint tmpColor = 0;                                      // ditto
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            int tmpFontID = 0;
            // Import_FontID reports success as a bool. On failure the id is forced to 0 whatever
            // the call left in the local, which matches the export that omits FontID when it is 0.
            if (!argSerializer.Import_FontID(ref tmpFontID, "FontID")) {
                tmpFontID = 0;
            }
            lObj.SetFontID(tmpFontID);

            // Unlike the other string fields, Text starts as VCC. A power object ends up labeled
            // VCC whenever the serializer does not overwrite the local.
            var tmpText = "VCC";                            // initial value required for ModelImportHelper.TryImport inside port but not in sch.port.
            argSerializer.Import_DynamicString(ref tmpText, "Text");
            lObj.SetText(tmpText);
            
            // The cross-sheet flag starts false before the read.
            var tmpIsCrossSheetConnector = false;
            argSerializer.Import_Boolean(ref tmpIsCrossSheetConnector, "IsCrossSheetConnector");
            lObj.SetIsCrossSheetConnector(tmpIsCrossSheetConnector);
            
            var tmpUniqueID = string.Empty;         // initial value required for ModelImportHelper.TryImport
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);
            
            // ObjectDefinitionId is assigned as a property rather than through a setter method. It
            // starts empty before the read.
            var tmpObjectDefinitionId = String.Empty;
            argSerializer.Import_DynamicString(ref tmpObjectDefinitionId, "ObjectDefinitionId");
            lObj.ObjectDefinitionId = tmpObjectDefinitionId;
            
            // ----------------------------------------------------------------------------
            ImportDefaultCrossSheetHidden(lObj, argSerializer);
        }


        // ========================================================================================
        protected override void ExportCrossSheetConnector(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Cross-sheet connectors share the power object's key set, so the whole export is
            // delegated. Power fields are written only if the object implements ISchDataPower.
            ExportPower(argSerializer, argObject);
        }


        // ========================================================================================
        protected override void ImportCrossSheetConnector(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Mirrors the export: reading goes through ImportPower, including the VCC text start
            // value and the style-dependent ShowNetName default.
            ImportPower(argSerializer, argObject);
        }


        // ========================================================================================
        protected override void ExportNoERC(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // No-ERC markers write location, color, orientation and symbol. Then come the two
            // flags that decide whether the detailed suppression keys follow.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataNoERC lObj) {
                return;
            }

            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");

            argSerializer.Export_Color(lObj.GetColor(), "Color");

            argSerializer.Export_RotationBy90(lObj.GetOrientation(), "Orientation");
            argSerializer.Export_NoERCSymbol(lObj.GetSymbol(), "Symbol");

            argSerializer.Export_Boolean_WithDefault(lObj.GetIsActive(), "IsActive"); // use _WithDefault variant!
            argSerializer.Export_Boolean_WithDefault(lObj.GetSuppressAll(), "SuppressAll"); // ditto

            if (!lObj.GetSuppressAll()) {
                // complex suppression specifications only used when single item shall be suppressed
                // otherwise suppress all is used

                var lErrorKindSetToSuppress = lObj.GetErrorKindSetToSuppress();
                // The error kind set is passed by ref from a local copy of the object's set. The
                // connection pairs are flattened to one string, which ImportNoERC parses back with
                // ImportFromString.
                argSerializer.Export_ErrorKindSet(ref lErrorKindSetToSuppress, "ErrorKindSetToSuppress");
                argSerializer.Export_String(lObj.GetConnectionPairsToSuppress().ExportToString(), "ConnectionPairsToSuppress");
            }
            // UniqueID is written in both cases, after the optional suppression keys.
            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
        }


        // ========================================================================================
        protected override void ImportNoERC(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields are read first, then the marker-specific keys are read under the
            // same names ExportNoERC uses.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataNoERC lObj) {
                return;
            }

            // ----------------------------------------------------------------------------
            TLocation tmpLocation;
            tmpLocation.X = 0;
            tmpLocation.Y = 0;
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            // Color starts at 0 before the read.
            var tmpColor = 0u;
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            // ----------------------------------------------------------------------------
            TRotationBy90 tmpOrientation = TRotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref tmpOrientation, "Orientation");
            lObj.SetOrientation(tmpOrientation);

            // The symbol starts at the enum default before the read.
            TNoERCSymbol tmpSymbol = default;
            argSerializer.Import_NoERCSymbol(ref tmpSymbol, "Symbol");
            lObj.SetSymbol(tmpSymbol);

            // IsActive starts at true, and that same value is given as the default.
            var tmpIsactive = true;
            argSerializer.Import_Boolean_WithDefault(ref tmpIsactive, "IsActive", tmpIsactive);
            lObj.SetIsActive(tmpIsactive);
            var tmpSuppressAll = true; // ISchDataNoERC.SuppressAll is true for objects created by Sch99 versions
            argSerializer.Import_Boolean_WithDefault(ref tmpSuppressAll, "SuppressAll", tmpSuppressAll);
            lObj.SetSuppressAll(tmpSuppressAll);

            // The set starts as the full set of suppressible kinds, cErrorKindSetCanSuppress, and
            // is also passed as the default. A file written with SuppressAll true carries no
            // ErrorKindSetToSuppress key and so receives this full set if the serializer falls
            // back to the default.
            var tmpErrorKindSetToSuppress = new TErrorKindSet(RT_Workspace.Consts.cErrorKindSetCanSuppress);
            argSerializer.Import_ErrorKindSet_WithDefault(ref tmpErrorKindSetToSuppress, "ErrorKindSetToSuppress", ref tmpErrorKindSetToSuppress);
            lObj.SetErrorKindSetToSuppress(ref tmpErrorKindSetToSuppress);

            // There are three outcomes. A non-empty string replaces the pairs by parsing. An empty
            // string with SuppressAll false clears every pair. An empty string with SuppressAll
            // true leaves the object's pairs as they are. Example: a file with SuppressAll false
            // and no ConnectionPairsToSuppress key takes the clearing branch.
            var tmpConnectionPairsToSuppress = string.Empty;
            argSerializer.Import_String_WithDefault(ref tmpConnectionPairsToSuppress, "ConnectionPairsToSuppress", string.Empty);
            if (!string.IsNullOrEmpty(tmpConnectionPairsToSuppress)) {
                lObj.GetConnectionPairsToSuppress().ImportFromString(tmpConnectionPairsToSuppress);
            } else if(!tmpSuppressAll) {
                // no pairs to supress mean nothing is suppressed when Suppress "one item only" is checked.
                // This is unusable combination thus we initialized all suppressions to false.
                lObj.GetConnectionPairsToSuppress().SetValueToAll(false);
            }

            // UniqueID is read last, as it is written last.
            var tmpUniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);
        }


        // ========================================================================================
        protected override void ExportRectangle(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Rectangles store two opposite points, Location and Corner, each as separate X and Y
            // coordinate keys.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataRectangle lObj) {
                return;
            }

            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObj.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(lObj.GetCorner().Y, "Corner.Y");

            // The line style goes straight under LineStyleExt here, with no separate LineStyle
            // key, unlike ExportLine.
            argSerializer.Export_LineStyle(lObj.GetLineStyle(), "LineStyleExt");

            argSerializer.Export_Size(lObj.GetLineWidth(), "LineWidth");

            argSerializer.Export_Color(lObj.GetColor(), "Color");
            argSerializer.Export_Color(lObj.GetAreaColor(), "AreaColor");

            // IsSolid and Transparent are plain booleans. On import they start at true and false
            // respectively.
            argSerializer.Export_Boolean(lObj.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(lObj.GetTransparent(), "Transparent");
            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
        }
        
        // ========================================================================================
        protected override void ImportRectangle(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields come first; the rectangle keys below match ExportRectangle one for
            // one.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataRectangle lObj) {
                return;
            }

            // Each coordinate pair is zeroed before the reads, so any coordinate the serializer
            // does not set stays 0.
            TLocation tmpLocation;
            tmpLocation.X = 0;
            tmpLocation.Y = 0;
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            TLocation tmpCorner;
            tmpCorner.X = 0;
            tmpCorner.Y = 0;
            argSerializer.Import_Coord(ref tmpCorner.X, "Corner.X");
            argSerializer.Import_Coord(ref tmpCorner.Y, "Corner.Y");
            lObj.SetCorner(tmpCorner);

            // ---------------------------------
            TLineStyle tmpLineStyle = default;
            // Read from LineStyleExt only, the same key ExportRectangle writes.
            argSerializer.Import_LineStyle(ref tmpLineStyle, "LineStyleExt");
            lObj.SetLineStyle(tmpLineStyle);

            TSize tmpLineWidth = default;
            argSerializer.Import_Size(ref tmpLineWidth, "LineWidth");
            lObj.SetLineWidth(tmpLineWidth);

            // ----------------------------------
            var tmpColor = 0u;
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            var tmpAreaColor = 0u;
            argSerializer.Import_Color(ref tmpAreaColor, "AreaColor");
            lObj.SetAreaColor(tmpAreaColor);

            // IsSolid starts true, so a rectangle stays solid unless the serializer supplies
            // false.
            var tmpIsSolid = true;
            argSerializer.Import_Boolean(ref tmpIsSolid, "IsSolid");
            lObj.SetIsSolid(tmpIsSolid);

            var tmpTransparent = false;
            argSerializer.Import_Boolean(ref tmpTransparent, "Transparent");
            lObj.SetTransparent(tmpTransparent);

            var tmpUniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);
        }


        // ========================================================================================
        protected override void ExportRoundRectangle(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Rounded rectangles extend the rectangle keys with two corner radii. They carry no
            // line style and no transparency flag.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataRoundRectangle lObj) {
                return;
            }

            // ------------------------------------------------------------
            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObj.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(lObj.GetCorner().Y, "Corner.Y");
            // The radii are written with Export_Coord, so they share the coordinate encoding of
            // the corner points.
            argSerializer.Export_Coord(lObj.GetCornerXRadius(), "CornerXRadius");
            argSerializer.Export_Coord(lObj.GetCornerYRadius(), "CornerYRadius");

            argSerializer.Export_Size(lObj.GetLineWidth(), "LineWidth");

            argSerializer.Export_Color(lObj.GetColor(), "Color");
            argSerializer.Export_Color(lObj.GetAreaColor(), "AreaColor");
            
            argSerializer.Export_Boolean(lObj.GetIsSolid(), "IsSolid");
            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
        }


        // ========================================================================================
        protected override void ImportRoundRectangle(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields come first; the keys below match ExportRoundRectangle one for one.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataRoundRectangle lObj) {
                return;
            }

            // ---------------------------------
            TLocation tmpLocation;
            tmpLocation.X = 0;
            tmpLocation.Y = 0;
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            TLocation tmpCorner;
            tmpCorner.X = 0;
            tmpCorner.Y = 0;
            argSerializer.Import_Coord(ref tmpCorner.X, "Corner.X");
            argSerializer.Import_Coord(ref tmpCorner.Y, "Corner.Y");
            lObj.SetCorner(tmpCorner);

            // Both radii start at 20 before the read. That value reaches the object only when the
            // serializer leaves the local unchanged.
            var tmpCornerRadiusX = 20;
            argSerializer.Import_Coord(ref tmpCornerRadiusX, "CornerXRadius");
            lObj.SetCornerXRadius(tmpCornerRadiusX);

            var tmpCornerRadiusY = 20;
            argSerializer.Import_Coord(ref tmpCornerRadiusY, "CornerYRadius");
            lObj.SetCornerYRadius(tmpCornerRadiusY);

            // ---------------------------------
            TSize tmpLineWidth = default;
            argSerializer.Import_Size(ref tmpLineWidth, "LineWidth");
            lObj.SetLineWidth(tmpLineWidth);

            // ----------------------------------
            var tmpColor = 0u;
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            var tmpAreaColor = 0u;
            argSerializer.Import_Color(ref tmpAreaColor, "AreaColor");
            lObj.SetAreaColor(tmpAreaColor);

            // IsSolid starts true, as for plain rectangles.
            var tmpIsSolid = true;
            argSerializer.Import_Boolean(ref tmpIsSolid, "IsSolid");
            lObj.SetIsSolid(tmpIsSolid);

            var tmpUniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);
        }
    
        
        // ========================================================================================
        protected override void ExportImage(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Images keep their bounding points plus orientation, border width, color and three
            // flags. This method writes no image bytes of its own; only FileName refers to the
            // picture.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataImage lObj) {
                return;
            }

            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObj.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(lObj.GetCorner().Y, "Corner.Y");

            argSerializer.Export_RotationBy90(lObj.GetOrientation(), "Orientation");

            argSerializer.Export_Size(lObj.GetLineWidth(), "LineWidth");

            argSerializer.Export_Color(lObj.GetColor(), "Color");

            argSerializer.Export_Boolean(lObj.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(lObj.GetKeepAspect(), "KeepAspect");
            // EmbedImage and FileName are written side by side, so the reader gets both the embed
            // choice and the file reference.
            argSerializer.Export_Boolean(lObj.GetEmbedImage(), "EmbedImage");

            argSerializer.Export_DynamicString(lObj.GetFileName(), "FileName");

            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
        }

        
        // ========================================================================================
        protected override void ImportImage(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields come first, followed by the image keys in the order ExportImage
            // writes them.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataImage lObj) {
                return;
            }

            // ---------------------------------
            TLocation tmpLocation;
            tmpLocation.X = 0;
            tmpLocation.Y = 0;
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            TLocation tmpCorner;
            tmpCorner.X = 0;
            tmpCorner.Y = 0;
            argSerializer.Import_Coord(ref tmpCorner.X, "Corner.X");
            argSerializer.Import_Coord(ref tmpCorner.Y, "Corner.Y");
            lObj.SetCorner(tmpCorner);

            // Orientation starts at eRotate0 before the read.
            TRotationBy90 tmpOrientation = TRotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref tmpOrientation, "Orientation");
            lObj.SetOrientation(tmpOrientation);

            TSize tmpLineWidth = default;
            argSerializer.Import_Size(ref tmpLineWidth, "LineWidth");
            lObj.SetLineWidth(tmpLineWidth);

            var tmpColor = 0u;
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            var tmpIsSolid = true;
            argSerializer.Import_Boolean(ref tmpIsSolid, "IsSolid");
            lObj.SetIsSolid(tmpIsSolid);

            // KeepAspect and EmbedImage both start false before being read.
            var tmpKeepAspect = false;
            argSerializer.Import_Boolean(ref tmpKeepAspect, "KeepAspect");
            lObj.SetKeepAspect(tmpKeepAspect);
            var tmpEmbedImage = false;

            argSerializer.Import_Boolean(ref tmpEmbedImage, "EmbedImage");
            lObj.SetEmbedImage(tmpEmbedImage);

            // ---------------------------------
            var tmpFileName = string.Empty;
            // FileName starts empty before the read.
            argSerializer.Import_DynamicString(ref tmpFileName, "FileName");
            lObj.SetFileName(tmpFileName);

            // ---------------------------------
            var tmpUniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);

            // We have to clear image data in case import is called repeatedly, e.g. by reload
            // without opening the document in between.
            lObj.ClearData();
        }


        // ========================================================================================
        protected override void ExportLine(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields are written first. Lines then write two end points, width, a
            // range-limited LineStyle, color and the full style under the ext key.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataLine lObj) {
                return;
            }

            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObj.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(lObj.GetCorner().Y, "Corner.Y");
            argSerializer.Export_Size(lObj.GetLineWidth(), "LineWidth");

            // Styles below eLineStyleDashDotted are written unchanged under LineStyle, and any
            // later enum value is written there as default. Example: a dash-dotted line stores
            // default under LineStyle and its real style only under the ext key written by
            // ExportLineStyleExt.
            TLineStyle lLineStyle = lObj.GetLineStyle() < TLineStyle.eLineStyleDashDotted ? lObj.GetLineStyle() : default; // backwards compatible: kept if in the old range, default style otherwise
            argSerializer.Export_LineStyle(        lLineStyle         , "LineStyle");

            argSerializer.Export_Color(lObj.GetColor(), "Color");

            ExportLineStyleExt(argSerializer, lObj.GetLineStyle()); // always export "ext"

            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
        }


        // ========================================================================================
        protected override void ImportLine(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields come first, then the line keys under the names ExportLine uses.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataLine lObj) {
                return;
            }

            // ---------------------------------
            TLocation tmpLocation;
            tmpLocation.X = 0;
            tmpLocation.Y = 0;
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            TLocation tmpCorner;
            tmpCorner.X = 0;
            tmpCorner.Y = 0;
            argSerializer.Import_Coord(ref tmpCorner.X, "Corner.X");
            argSerializer.Import_Coord(ref tmpCorner.Y, "Corner.Y");
            lObj.SetCorner(tmpCorner);

            TSize tmpLineWidth = default;
            argSerializer.Import_Size(ref tmpLineWidth, "LineWidth");
            lObj.SetLineWidth(tmpLineWidth);

            // The local is filled from LineStyle but not applied yet. ImportLineStyleExt may still
            // replace it, and only the result is handed to SetLineStyle.
            TLineStyle tmpLineStyle = default;
            argSerializer.Import_LineStyle(ref tmpLineStyle, "LineStyle");

            var tmpColor = 0u;
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            ImportLineStyleExt(argSerializer, ref tmpLineStyle); // override with "ext" if available
            lObj.SetLineStyle(tmpLineStyle);


            // ---------------------------------

            var tmpUniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);
        }


        // ========================================================================================
        protected override void ExportBusEntry(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Bus entries write UniqueID before the geometry, while ImportBusEntry reads it last.
            // Both sides use the same keys.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataBusEntry lObj) {
                return;
            }
            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObj.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(lObj.GetCorner().Y, "Corner.Y");

            // Width and color complete the bus entry; it has no line style or fill keys.
            argSerializer.Export_Size(lObj.GetLineWidth(), "LineWidth");

            argSerializer.Export_Color(lObj.GetColor(), "Color");
        }
        
        // ========================================================================================
        protected override void ImportBusEntry(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Graphical fields come first; the geometry is read into zeroed locals as for the
            // other shapes.
            ImportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataBusEntry lObj) {
                return;
            }

            // ---------------------------------
            TLocation tmpLocation;
            tmpLocation.X = 0;
            tmpLocation.Y = 0;
            argSerializer.Import_Coord(ref tmpLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tmpLocation.Y, "Location.Y");
            lObj.SetLocation(tmpLocation);

            TLocation tmpCorner;
            tmpCorner.X = 0;
            tmpCorner.Y = 0;
            argSerializer.Import_Coord(ref tmpCorner.X, "Corner.X");
            argSerializer.Import_Coord(ref tmpCorner.Y, "Corner.Y");
            lObj.SetCorner(tmpCorner);

            // Line width starts at the TSize default before the read.
            TSize tmpLineWidth = default;
            argSerializer.Import_Size(ref tmpLineWidth, "LineWidth");
            lObj.SetLineWidth(tmpLineWidth);

            var tmpColor = 0u;
            argSerializer.Import_Color(ref tmpColor, "Color");
            lObj.SetColor(tmpColor);

            var tmpUniqueID = string.Empty;
            argSerializer.Import_DynamicString(ref tmpUniqueID, "UniqueID");
            lObj.SetUniqueId(tmpUniqueID);
        }


        // ========================================================================================
        protected override void ExportTaskHolder(ISchDataSerializer argSerializer, ISchDataObject argObject) {
        }


        // ========================================================================================
        protected override void ImportTaskHolder(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // This is not used by us at all -> return empty object
        }


        // ========================================================================================
        protected override void ExportTextFrame(ISchDataSerializer argSerializer, ISchDataObject argObject) {
            // Text frames store geometry, three colors, font, border and layout flags, and the
            // text content.
            ExportGraphicalObject(argSerializer, argObject);
            if (argObject is not ISchDataTextFrame lObj) {
                return;
            }

            argSerializer.Export_Coord(lObj.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(lObj.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(lObj.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(lObj.GetCorner().Y, "Corner.Y");

            // The frame uses one width and three separate color keys: border color, area color and
            // text color.
            argSerializer.Export_Size(lObj.GetLineWidth(), "LineWidth");

            argSerializer.Export_Color(lObj.GetColor(), "Color");
            argSerializer.Export_Color(lObj.GetAreaColor(), "AreaColor");
            argSerializer.Export_Color(lObj.GetTextColor(), "TextColor");
    
            // Unlike ExportPower, FontID is written here even when it is 0.
            argSerializer.Export_FontID(lObj.GetFontID(), "FontID");

            argSerializer.Export_Boolean(lObj.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(lObj.GetShowBorder(), "ShowBorder");

            // Alignment, word wrap and clipping are written as independent keys.
            argSerializer.Export_HorizontalAlign(lObj.GetAlignment(), "Alignment");

            argSerializer.Export_Boolean(lObj.GetWordWrap(), "WordWrap");
            argSerializer.Export_Boolean(lObj.GetClipToRect(), "ClipToRect");

            // The text is taken in encoded form from GetEncodedText and written with Export_Text
            // rather than Export_DynamicString. TextMargin uses the coordinate encoding.
            argSerializer.Export_Text(lObj.GetEncodedText(), "Text"); // ext
            argSerializer.Export_Coord(lObj.GetTextMargin(), "TextMargin"); // ext

            // UniqueID closes the text frame's key set.
            argSerializer.Export_DynamicString(lObj.GetUniqueId(), "UniqueID");
        }

    } // class FileFormatV5
} // namespace Melnotro.Sch.DataModel.FileFormats
