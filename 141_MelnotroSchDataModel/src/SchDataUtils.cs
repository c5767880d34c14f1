/*
 * Collects stateless helpers for the schematic data model: a set of handled object kinds, building
 * and splitting handles of the form document\id, mapping object kinds and objects to numeric
 * binary codes, generating random letter ids, and converting bus text styles, arrow kinds and
 * sheet symbol types to and from display strings. EncodeHandle, DecodeHandle and IsGlobalHandle
 * share one convention: the last backslash separates the document part from the id. The only
 * fields that change are the per-thread generator and buffer behind GenerateNewUniqueId.
 * Everything else reads constants or walks the objects passed in.
 */
using System;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using SchDM = RT_SchDataModel;

namespace Melnotro.Sch.DataModel
{
    public static class SchDataUtils
    {
        /// <summary>
        /// Object kinds listed here make up handledObjectIdSet, the set IsHandledObjectId consults;
        /// any kind not in this array is reported as not handled.
        /// </summary>
        private static readonly TObjectId[] handledObjectIds = new TObjectId[]
        {
            TObjectId.eHarnessConnector, TObjectId.eEllipticalArc, TObjectId.eText, TObjectId.eSchComponent, TObjectId.eCrossSheetConnector,
            TObjectId.eEllipse, TObjectId.eNamedVariant, TObjectId.eHarnessEntry, TObjectId.eCrossSheetConnector, TObjectId.eNamedVariant, TObjectId.eNavigationObj_Harness,
            TObjectId.eCompilePortLink, TObjectId.ePDFLine, TObjectId.eRichTextDocument, TObjectId.eGraphical, TObjectId.eTextFrame, TObjectId.eMultiLineText,
            TObjectId.ePowerObject, TObjectId.eNavigationObj_Harness, TObjectId.eHyperLinkText
        };

        /// <summary>
        /// Built from the array during type initialization, so it must stay declared after
        /// handledObjectIds; static initializers run in text order, and an array declared later
        /// would still be null here.
        /// </summary>
        private static readonly TObjectSet handledObjectIdSet = new TObjectSet(SchDataUtils.handledObjectIds);

        /// <summary>
        /// Marker text that forms the document part of a global handle; IsGlobalHandle matches the
        /// same 23-character text inline, so both must change together.
        /// </summary>
        private const string GlobalDocument = "!___Global Document___!";

        public static bool IsHandledObjectId(TObjectId value)
        {
            return SchDataUtils.handledObjectIdSet.ContainsValue(value);
        }

        public static bool IsGlobalHandle(string value)
        {
            // Empty input returns false before any search; a null value would throw on Length.
            if (value.Length == 0)
            {
                return false;
            }
            // With no backslash separatorIndex is -1, which never equals the marker length, so the result is
            // false.
            int separatorIndex = value.LastIndexOf('\\');
            // The last backslash must sit exactly at index 23, the marker's length, and the text
            // before it must equal the marker ignoring case. "!___global document___!\AB" passes,
            // while "!___Global Document___!\A\B" fails because its last backslash is at index 25.
            return separatorIndex == "!___Global Document___!".Length && string.Compare(value, 0, "!___Global Document___!", 0, separatorIndex, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Joins a document id and an item id with exactly one backslash, adding none when
        /// documentId already ends in one: ("Doc", "X") and ("Doc\", "X") both give "Doc\X", and
        /// ("", "X") gives "\X".
        /// </summary>
        public static string EncodeHandle(string documentId, string id)
        {
            if (documentId.Length == 0)
            {
                return '\\' + id;
            }
            if (documentId[documentId.Length - 1] != '\\')
            {
                return documentId + '\\' + id;
            }
            return documentId + id;
        }

        /// <summary>
        /// Splits at the last backslash, so a backslash inside the id does not survive a round
        /// trip: "Doc\A\B" yields document "Doc\A" and id "B". The result is true only when both
        /// parts are non-empty, so "\X" decodes to id "X" but reports false.
        /// </summary>
        public static bool DecodeHandle(string handle, out string documentId, out string id)
        {
            int separatorIndex = handle.LastIndexOf('\\');
            // With no separator, both outputs are empty strings and the result is false.
            if (separatorIndex == -1)
            {
                documentId = string.Empty;
                id = string.Empty;
                return false;
            }
            documentId = handle.Substring(0, separatorIndex);
            id = handle.Substring(separatorIndex + 1);
            return documentId.Length != 0 && id.Length != 0;
        }

        /// <summary>
        /// [ThreadStatic] fields start out null on every thread, so each thread gets its own Random
        /// and buffer, created on first use in GenerateNewUniqueId; no Random instance is shared
        /// across threads.
        /// </summary>
        [ThreadStatic]
        private static Random uniqueIdGenerator;

        [ThreadStatic]
        private static char[] uniqueIdBuffer;

        /// <summary>
        /// Length of every id GenerateNewUniqueId returns, and the size of its per-thread buffer.
        /// </summary>
        private const int UniqueIdValueLength = 8;

        /// <summary>
        /// Looks only at direct children of obj (first lookup level) that pass the parameter kind
        /// filter, and returns the first one whose text equals text, ignoring case. A non-container
        /// obj and no match both give null; when several parameters share the text, iteration order
        /// decides which one is returned.
        /// </summary>
        public static ISchDataParameter FindFirstParameterByText(ISchDataObject obj, string text)
        {
            ISchDataContainer container = obj as ISchDataContainer;
            if (container == null)
            {
                return null;
            }
            SchDataIterator iterator = new SchDataIterator(container);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
            foreach (ISchDataObject objData in iterator)
            {
                ISchDataParameter parameter = objData as ISchDataParameter;
                if (parameter != null && string.Equals(parameter.GetText(), text, StringComparison.OrdinalIgnoreCase))
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps an object kind to another version's numeric code. Kinds not listed give 0. Several
        /// kinds share a code, e.g. 17 and 41, so the mapping cannot be reversed. Files are written
        /// with RtSchematicExt's codes, which the readers' factory reads.
        /// </summary>
        public static int GetBinaryCodeByObjectId(TObjectId objectId)
        {
            switch (objectId)
            {
                case TObjectId.eSymbol:
                    return 14;
                case TObjectId.eWire:
                    return 13;
                case TObjectId.ePin:
                    return 37;
                case TObjectId.eConnector:
                    return 12;
                case TObjectId.eJunction:
                    return 11;
                case TObjectId.eNetLabel:
                    return 10;
                case TObjectId.ePort:
                    return 30;
                case TObjectId.eBus:
                    return 9;
                case TObjectId.eBusEntry:
                    return 28;
                case TObjectId.eAlliumPart:
                    return 240;
                case TObjectId.eSheet:
                    return 209;
                case TObjectId.eSheetEntry:
                    return 210;
                case TObjectId.eSheetName:
                    return 211;
                case TObjectId.ePowerPort:
                    return 8;
                case TObjectId.eSheetSymbol:
                    return 29;
                case TObjectId.eHarnessPort:
                    return 7;
                case TObjectId.eLibReference:
                    return 6;
                case TObjectId.eSchComponent:
                    return 27;
                case TObjectId.eNoERC:
                    return 26;
                case TObjectId.eLine:
                    return 5;
                case TObjectId.eRectangle:
                    return 4;
                case TObjectId.eRoundRectangle:
                    return 226;
                case TObjectId.eEllipse:
                    return 25;
                case TObjectId.eCompileMask:
                    return 218;
                case TObjectId.eArc:
                    return 1;
                case TObjectId.eEllipticalArc:
                    return 41;
                case TObjectId.eBezier:
                    return 43;
                case TObjectId.ePolygon:
                    return 32;
                case TObjectId.ePolyline:
                    return 33;
                case TObjectId.ePie:
                    return 31;
                case TObjectId.eHyperlink:
                    return 200;
                case TObjectId.eWaterMark:
                    return 217;
                case TObjectId.eImage:
                    return 3;
                case TObjectId.ePowerObject:
                    return 22;
                case TObjectId.eGlobalPowerObject:
                    return 23;
                case TObjectId.eHarnessConnector:
                    return 2;
                case TObjectId.eHarnessEntry:
                    return 18;
                case TObjectId.eCrossSheetConnector:
                    return 17;
                case TObjectId.eNavigationObj_Harness:
                    return 16;
                case TObjectId.eHarnessConnectorType:
                    return 15;
                case TObjectId.eBusLine:
                    return 39;
                case TObjectId.eBusGlyph:
                    return 40;
                case TObjectId.eText:
                    return 34;
                case TObjectId.ePDFText:
                    return 215;
                case TObjectId.eHyperLinkText:
                    return 216;
                case TObjectId.ePDF:
                    return 44;
                case TObjectId.ePDFLine:
                    return 45;
                case TObjectId.ePDFArc:
                    return 46;
                case TObjectId.ePDFEllipticalArc:
                    return 47;
                case TObjectId.ePDFPicture:
                    return 48;
                case TObjectId.eNamedVariant:
                    return 17;
                case TObjectId.eSchTableVariant:
                    return 220;
                case TObjectId.eSchTableRevision:
                    return 221;
                case TObjectId.eCompilePortLink:
                    return 225;
                case TObjectId.eDesignItemId:
                    return 241;
                case TObjectId.eHelperObject_Dragging:
                    return 104;
                case TObjectId.eHelperObject_UnFinishedHighLevelToolGraphicalPath:
                    return 105;
                case TObjectId.eHelperObject_UnFinishedHighLevelToolPhysicalPath:
                    return 106;
                case TObjectId.eSmartGraphicalObject_Rectangle:
                    return 107;
                case TObjectId.eSmartGraphicalObject_Ellipse:
                    return 108;
                case TObjectId.eSmartGraphicalObject_Line:
                    return 109;
                case TObjectId.eSmartGraphicalObject_Text:
                    return 110;
                case TObjectId.eSmartGraphicalObject_Polygon:
                    return 111;
                case TObjectId.eViaBusHighlightIndication:
                    return 112;
                case TObjectId.eHighLevelToolPreviewPaths:
                    return 113;
                case TObjectId.eHighLevelToolPreviewGeomItems:
                    return 114;
                case TObjectId.eBusShape:
                    return 115;
                case TObjectId.eArtwork_Correction_Data:
                    return 116;
                case TObjectId.eArtwork_Page_Data:
                    return 117;
                case TObjectId.eArtwork_Group_Data:
                    return 118;
                case TObjectId.eArtwork_Channel_Mask_Data:
                    return 119;
                case TObjectId.eArtwork_Scene_Data:
                    return 120;
                case TObjectId.eArtwork_Jumbo_Text_Data:
                    return 121;
                case TObjectId.eArtwork_Jumbo_Drawing_Data:
                    return 122;
                case TObjectId.eArtwork_Jumbo_Bitmap_Data:
                    return 123;
                case TObjectId.eArtwork_Page_Group_Reference_Data:
                    return 124;
                case TObjectId.eArtwork_Jumbo_PDFFile_Data:
                    return 41;
                case TObjectId.eArtwork_Jumbo_EMFFile_Data:
                    return 125;
                case TObjectId.eArtwork_Jumbo_HTMLDoc_Data:
                    return 126;
                case TObjectId.eArtwork_Jumbo_OLEObj_Data:
                    return 128;
                case TObjectId.eArtwork_Jumbo_HTMLPageImageVDT_Data:
                    return 127;
                case TObjectId.eArtwork_Jumbo_MetadataReference_Data:
                    return 129;
                case TObjectId.eArtwork_Jumbo_SharedImageRefcount_Data:
                    return 130;
                case TObjectId.eArtwork_Jumbo_SharedImage_Data:
                    return 131;
                case TObjectId.eArtworkMap_Component:
                    return 132;
                case TObjectId.eArtworkMap_DesignScheme:
                    return 133;
                case TObjectId.eArtworkMap_DesignSchemeExclusion:
                    return 134;
                case TObjectId.eArtworkMap_MappingSet:
                    return 135;
                case TObjectId.eArtworkMap_NetSet:
                    return 136;
                case TObjectId.eArtworkMap_NetExclusion:
                    return 137;
                case TObjectId.eArtworkMap_ManualConnections:
                    return 138;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Sheet names and sheet file names owned by a high-level code symbol get the fixed codes
        /// 222 and 223. These checks run before the generic lookup, which would map the object by
        /// its kind alone. All other objects use RtSchematicExt's code for their kind, not
        /// GetBinaryCodeByObjectId.
        /// </summary>
        public static int GetBinaryCodeForObject(ISchDataObject argObject)
        {
            if (SchDataUtils.IsHighLevelCodeNameObject(argObject))
            {
                return 222;
            }
            if (SchDataUtils.IsHighLevelCodeFileNameObject(argObject))
            {
                return 223;
            }
            return RtSchematicExt.GetBinCodeForObjectId(argObject.GetObjectID());
        }

        /// <summary>
        /// Converts a quarter-turn rotation to degrees; any value outside the four cases is treated
        /// as 0.
        /// </summary>
        public static int GetRotationBy90Angle(TRotationBy90 value)
        {
            switch (value)
            {
                case TRotationBy90.eRotate0:
                    return 0;
                case TRotationBy90.eRotate90:
                    return 90;
                case TRotationBy90.eRotate180:
                    return 180;
                case TRotationBy90.eRotate270:
                    return 270;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns eight uppercase ASCII letters, each drawn independently, so the result is one of
        /// 26^8 (about 2.1 × 10^11) values. The generator is seeded from the hash of a new Guid, so
        /// threads that initialize at the same moment are unlikely to share a sequence.
        /// </summary>
        public static string GenerateNewUniqueId()
        {
            // Buffer and generator are created together, so a non-null buffer means this thread
            // already has a generator.
            if (uniqueIdBuffer == null)
            {
                uniqueIdBuffer = new char[UniqueIdValueLength];
                uniqueIdGenerator = new Random(Guid.NewGuid().GetHashCode());
            }
            for (int j = 0; j < UniqueIdValueLength; j++)
            {
                const string charValues = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                uniqueIdBuffer[j] = charValues[uniqueIdGenerator.Next(charValues.Length)];
            }
            // The string constructor copies the chars, so refilling the buffer on the next call
            // leaves earlier ids unchanged.
            return new string(uniqueIdBuffer);
        }

        /// <summary>
        /// Extension method; a null document gives imperial instead of throwing.
        /// </summary>
        public static TUnitSystem GetUnitSystem(this ISchDataDocument document)
        {
            if (document == null)
            {
                return TUnitSystem.eImperial;
            }
            return EnumUtils.ToUnitSystem(document.GetDisplayUnit());
        }

        /// <summary>
        /// The converters below spell these same texts inline. Each ToString method returns one of
        /// them, and each StringTo method accepts it in any letter case.
        /// </summary>
        private const string BusTextStyleFull = "Full";

        private const string BusTextStylePrefix = "Prefix";

        private const string ArrowKindRectAndTri = "Block & Triangle";

        private const string ArrowKindTriangle = "Triangle";

        private const string ArrowKindArrow = "Arrow";

        private const string ArrowKindArrowTail = "Arrow Tail";

        private const string SheetSymbolTypeNormal = "Normal";

        private const string SheetSymbolTypeDeviceSheet = "Device Sheet";

        private const string SheetSymbolTypeDesignItem = "Design Item";

        /// <summary>
        /// Throws ApplicationException for any style other than Full and Prefix; the reverse
        /// conversion falls back to a default instead.
        /// </summary>
        public static string BusTextStyleToString(TBusTextStyle value)
        {
            switch (value)
            {
                case TBusTextStyle.eBusTextStyle_Full:
                    return "Full";
                case TBusTextStyle.eBusTextStyle_Prefix:
                    return "Prefix";
                default:
                    throw new ApplicationException("Invalid bus text style");
            }
        }

        /// <summary>
        /// Case-insensitive match, so "prefix" gives eBusTextStyle_Prefix; null or unknown text
        /// returns defaultValue.
        /// </summary>
        public static TBusTextStyle StringToBusTextStyle(string value, TBusTextStyle defaultValue)
        {
            if (string.Equals(value, "Full", StringComparison.OrdinalIgnoreCase))
            {
                return TBusTextStyle.eBusTextStyle_Full;
            }
            if (string.Equals(value, "Prefix", StringComparison.OrdinalIgnoreCase))
            {
                return TBusTextStyle.eBusTextStyle_Prefix;
            }
            return defaultValue;
        }

        /// <summary>
        /// Inverse of StringToArrowKind for the four known kinds; anything else throws.
        /// </summary>
        public static string ArrowKindToString(TArrowKind value)
        {
            switch (value)
            {
                case TArrowKind.eArrowKind_BlockAndTriangle:
                    return "Block & Triangle";
                case TArrowKind.eArrowKind_Triangle:
                    return "Triangle";
                case TArrowKind.eArrowKind_Arrow:
                    return "Arrow";
                case TArrowKind.eArrowKind_ArrowTail:
                    return "Arrow Tail";
                default:
                    throw new ApplicationException("Invalid arrow kind");
            }
        }

        /// <summary>
        /// Each test is a whole-string match ignoring case, so "Arrow Tail" maps to ArrowTail and
        /// not to Arrow; unmatched text returns defaultValue.
        /// </summary>
        public static TArrowKind StringToArrowKind(string value, TArrowKind defaultValue)
        {
            if (string.Equals(value, "Block & Triangle", StringComparison.OrdinalIgnoreCase))
            {
                return TArrowKind.eArrowKind_BlockAndTriangle;
            }
            if (string.Equals(value, "Triangle", StringComparison.OrdinalIgnoreCase))
            {
                return TArrowKind.eArrowKind_Triangle;
            }
            if (string.Equals(value, "Arrow", StringComparison.OrdinalIgnoreCase))
            {
                return TArrowKind.eArrowKind_Arrow;
            }
            if (string.Equals(value, "Arrow Tail", StringComparison.OrdinalIgnoreCase))
            {
                return TArrowKind.eArrowKind_ArrowTail;
            }
            return defaultValue;
        }

        /// <summary>
        /// Same pattern as the other converters: three known types, and any other value throws.
        /// </summary>
        public static string SheetSymbolTypeToString(TSheetSymbolType value)
        {
            switch (value)
            {
                case TSheetSymbolType.eSheetSymbolType_Normal:
                    return "Normal";
                case TSheetSymbolType.eSheetSymbolType_DeviceSheet:
                    return "Device Sheet";
                case TSheetSymbolType.eSheetSymbolType_DesignItem:
                    return "Design Item";
                default:
                    throw new ApplicationException("Invalid sheet symbol type");
            }
        }

        /// <summary>
        /// Case-insensitive, so "device sheet" gives eSheetSymbolType_DeviceSheet; any other text
        /// returns defaultValue.
        /// </summary>
        public static TSheetSymbolType StringToSheetSymbolType(string value, TSheetSymbolType defaultValue)
        {
            if (string.Equals(value, "Normal", StringComparison.OrdinalIgnoreCase))
            {
                return TSheetSymbolType.eSheetSymbolType_Normal;
            }
            if (string.Equals(value, "Device Sheet", StringComparison.OrdinalIgnoreCase))
            {
                return TSheetSymbolType.eSheetSymbolType_DeviceSheet;
            }
            if (string.Equals(value, "Design Item", StringComparison.OrdinalIgnoreCase))
            {
                return TSheetSymbolType.eSheetSymbolType_DesignItem;
            }
            return defaultValue;
        }

        /// <summary>
        /// Splits a coordinate into whole units of 100000 and a remainder. Integer division
        /// truncates toward zero, so the fraction keeps the sign of coord: 250000 gives 2 and
        /// 50000, and -250000 gives -2 and -50000.
        /// </summary>
        public static void GetWholeAndFractionalPart_DXP2004SP2_To_DXP2004SP1(int coord, out int whole, out int fraction)
        {
            whole = coord / 100000;
            fraction = coord - 100000 * whole;
        }

        /// <summary>
        /// Reverses the split: 2 and 50000 give 250000. Any pair produced by the split rebuilds its
        /// original coord exactly.
        /// </summary>
        public static int GetCoord_DXP2004SP1_To_DXP2004SP2(int whole, int fraction)
        {
            return whole * 100000 + fraction;
        }

        /// <summary>
        /// Part numbers below 1 give an empty string. Naming method 0 spells the number in letters
        /// (1 is A, 26 is Z, 27 is AA); any other method gives the decimal text, so 12 gives "12".
        /// </summary>
        public static string BuildPartName(int partNumber, int namingMethod)
        {
            if (partNumber <= 0)
            {
                return string.Empty;
            }
            if (namingMethod == 0)
            {
                if (partNumber <= 26)
                {
                    return ((char) (65 + partNumber - 1)).ToStringFromPool();
                }
                // Letters are written from the right end of an 8-char stack buffer; any positive
                // int needs at most 7 letters, so the buffer is long enough.
                Span<char> charBuffer = stackalloc char[8];
                int i = charBuffer.Length - 1;
                do
                {
                    // Bijective base 26 with no zero digit: subtracting 1 before each % and /
                    // makes 26 come out as Z instead of carrying. For 28: 27 % 26 = 1 gives B and
                    // partNumber becomes 27 / 26 = 1; then index 0 gives A and partNumber becomes
                    // 0, so the result is "AB".
                    int letterIndex = (partNumber - 1) % 26;
                    charBuffer[i--] = (char) (65 + letterIndex);
                    partNumber = (partNumber - 1) / 26;
                } while (partNumber > 0 && i >= 0);
                // i ends one place left of the last letter written, so the slice starts at the
                // first letter.
                return charBuffer.Slice(i + 1).ToStringFromPool();
            }
            return partNumber.ToString();
        }

        /// <summary>
        /// True only for a sheet name whose owner container is a high-level code symbol;
        /// GetBinaryCodeForObject gives such objects code 222.
        /// </summary>
        private static bool IsHighLevelCodeNameObject(SchDM.ISchDataObject argObject)
        {
            ISchDataSheetName sheetName = argObject as ISchDataSheetName;
            return sheetName != null && sheetName.GetOwnerContainer() is ISchDataHighLevelCodeSymbol;
        }

        /// <summary>
        /// Same test for sheet file names, which GetBinaryCodeForObject gives code 223.
        /// </summary>
        private static bool IsHighLevelCodeFileNameObject(SchDM.ISchDataObject argObject)
        {
            ISchDataSheetFileName sheetFileName = argObject as ISchDataSheetFileName;
            return sheetFileName != null && sheetFileName.GetOwnerContainer() is ISchDataHighLevelCodeSymbol;
        }

        /// <summary>
        /// Walks up the owner chain starting with objectData itself, so a sheet passed in is
        /// returned as is; null input, or a chain with no sheet, gives null.
        /// </summary>
        public static ISchDataSheet GetSheetData(ISchDataObject objectData)
        {
            for (ISchDataObject schDataObject = objectData; schDataObject != null; schDataObject = schDataObject.GetOwnerContainer())
            {
                ISchDataSheet sheetData = schDataObject as ISchDataSheet;
                if (sheetData != null)
                {
                    return sheetData;
                }
            }
            return null;
        }
    }
}
