/*
 * Object-level helpers for FileFormatV5 that write and read fields through ISchDataSerializer
 * under named keys. Each Export method has an Import twin that must use the same key names, and
 * the object pairs first handle the base graphical or data-object fields. The font table is
 * exported by flagging the fonts a document uses and numbering them densely. It is imported into a
 * FontIdTranslator that maps file font ids to in-memory ids. Lists and maps are stored as a count
 * key followed by keys suffixed 1..count, and an empty collection writes no count at all.
 */
using Melnotro.GenericComponents.Contracts;
using Melnotro.Edp.Interfaces;
using Sci.Edp.Contracts.Types;
using Melnotro.Sch.BaseDataElements;
using Melnotro.Sch.DataModel.ComponentParameters;
using Melnotro.Sch.DataModel.Database;
using Melnotro.Sch.DataModel.Defaults.Constants;
using Melnotro.Sch.DataModel.Exceptions;
using Melnotro.Sch.DataModel.ParameterValueComputation;
using Melnotro.Sch.DataModel.PCB;
using Melnotro.Sch.DataModel.Primitives.Interfaces;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.DataModel.Space;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Implementation.Properties;
using Melnotro.Sch.DataModel.Implementation.Utils;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Defaults.GlobalDataObjects;
using Melnotro.Sch.DataModel.FrequentlyUsedObjects;
using Melnotro.Sch.DataModel.Implementation.Utils.HyperLinkData;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.DataModel.Utils.BusinessLogic.Auxiliary;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Melnotro_Sch_SP_INTERFACES;
using Melnotro.Sch.Interfaces.Objects.Campaign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ImplementationLists;
using Melnotro.Sch.Interfaces.Serialization;
using Melnotro.Sch.Interfaces.Serialization.Database;
using Newtonsoft.Json;
using RT_SchDataModel;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using Rt_Schematic;
using SchDataConfigurationEvents;
using SCHInterfaces;
using RT_SchDataModel.Container;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Serialization.Binary;
using Melnotro.Sch.DataModel.Utils;
#pragma warning disable 8618

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        // ===================================================================================
        //   E X P O R T    D A T A    P L A I N    B A S I C    E N T R Y    O B J E C T
        // ===================================================================================

        void ExportBasicEntryObject (RT_SchDataModel.ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // The base graphical fields are written before the type test, so an object that is not
            // a basic entry still gets them; the import side repeats the same order.
            ExportGraphicalObject (argSerializer, argObject);
            Melnotro.Sch.Interfaces.Objects.ISchDataBasicEntry basicEntry = argObject as Melnotro.Sch.Interfaces.Objects.ISchDataBasicEntry;
            if (basicEntry == null) return;

            argSerializer.Export_LeftRightSide      (basicEntry.GetSide(),                    "Side");
            argSerializer.ExportDistanceFromTop     (basicEntry.GetDistanceFromTop(),         "DistanceFromTop");
            argSerializer.Export_Color              (basicEntry.GetColor(),                      "Color");
            argSerializer.Export_Color              (basicEntry.GetAreaColor(),                      "AreaColor");
            argSerializer.Export_Color              (basicEntry.GetTextColor(),                      "TextColor");
            argSerializer.Export_FontID             (basicEntry.GetTextFontID(),              "TextFontID");
            // The text style is stored as a string, and ImportBasicEntryObject turns it back with
            // StringToBusTextStyle.
            argSerializer.Export_DynamicString      (SchDataUtils.BusTextStyleToString(basicEntry.GetTextStyle()), "TextStyle");
            argSerializer.Export_DynamicString      (basicEntry.GetName(),                    "Name");
            argSerializer.Export_DynamicString      (basicEntry.GetHarnessType(),             "HarnessType");
            argSerializer.Export_DynamicString      (basicEntry.GetUniqueId(),                "UniqueID");
        }

        // ===================================================================================
        //   I M P O R T    D A T A    P L A I N    B A S I C    E N T R Y    O B J E C T
        // ===================================================================================

        void ImportBasicEntryObject (RT_SchDataModel.ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject (argSerializer, argObject);

            // Objects that are not basic entries stop after the graphical fields, matching the
            // export.
            if (!(argObject is Melnotro.Sch.Interfaces.Objects.ISchDataBasicEntry basicEntry)) 
                return;

            // Every field follows one pattern: seed a local, let the serializer fill it by ref
            // under the export's key, then pass it to the setter. The setter receives the seed
            // whenever the serializer leaves the local untouched.
            var side = Rt_Schematic.TLeftRightSide.eLeftSide;
            argSerializer.Import_LeftRightSide (ref side, "Side");
            basicEntry.SetSide(side);

            int distanceFromTop = 0;
            argSerializer.ImportDistanceFromTop (ref distanceFromTop, "DistanceFromTop");
            basicEntry.SetDistanceFromTop(distanceFromTop);

            uint color = 0;
            argSerializer.Import_Color (ref color, "Color");
            basicEntry.SetColor(color);

            uint areaColor = 0;
            argSerializer.Import_Color (ref areaColor, "AreaColor");
            basicEntry.SetAreaColor(areaColor);

            uint textColor = 0;
            argSerializer.Import_Color (ref textColor, "TextColor");
            basicEntry.SetTextColor(textColor);

            // The font id seed is 1 rather than 0.
            int textFontId = 1;
            argSerializer.Import_FontID (ref textFontId, "TextFontID");
            basicEntry.SetTextFontID(textFontId);

            var textStyle = string.Empty;
            argSerializer.Import_DynamicString (ref textStyle, "TextStyle");
            // The entry's current style is passed to StringToBusTextStyle together with the stored
            // text.
            basicEntry.SetTextStyle(SchDataUtils.StringToBusTextStyle(textStyle, basicEntry.GetTextStyle()));

            string name = "0";
            argSerializer.Import_DynamicString (ref name, "Name");
            basicEntry.SetName(name);

            var harnessType = string.Empty;
            argSerializer.Import_DynamicString (ref harnessType, "HarnessType");
            basicEntry.SetHarnessType(harnessType);

            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString (ref uniqueId, "UniqueID");
            basicEntry.SetUniqueId(uniqueId);
        }

        // ===================================================================================
        //   E X P O R T    D A T A    R E C T A N G U L A R    E N T R Y    C O N T A I N E R
        // ===================================================================================

        void ExportRectangularEntryContainer (RT_SchDataModel.ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject (argSerializer, argObject);

            if (!(argObject is Melnotro.Sch.Interfaces.Objects.ISchDataRectangularEntryContainer rectangularEntryContainer)) 
                return;

            // rectangular entry port
            argSerializer.Export_Coord (rectangularEntryContainer.GetLocation().X, "Location.X");
            // The location is stored as two separate coordinate keys, Location.X and Location.Y,
            // which the import reads back individually.
            argSerializer.Export_Coord (rectangularEntryContainer.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord (rectangularEntryContainer.GetXSize(),         "XSize");
            argSerializer.Export_Coord (rectangularEntryContainer.GetYSize(),         "YSize");
            argSerializer.Export_Size  (rectangularEntryContainer.GetLineWidth(),     "LineWidth");
            argSerializer.Export_Color (rectangularEntryContainer.GetColor(),         "Color");
            argSerializer.Export_Color (rectangularEntryContainer.GetAreaColor(),     "AreaColor");
        }

        // ===================================================================================
        //   I M P O R T    D A T A    R E C T A N G U L A R    E N T R Y    C O N T A I N E R
        // ===================================================================================

        void ImportRectangularEntryContainer (RT_SchDataModel.ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ImportGraphicalObject (argSerializer, argObject);

            if (!(argObject is Melnotro.Sch.Interfaces.Objects.ISchDataRectangularEntryContainer rectangularEntryContainer)) 
                return;

            // rectangular entry port

            rt_basic.TLocation location;
            // Both struct fields must be definitely assigned before being passed by ref. The zeros
            // also become the location if nothing is read.
            location.X = 0;
            location.Y = 0;
            argSerializer.Import_Coord (ref location.X, "Location.X");
            argSerializer.Import_Coord (ref location.Y, "Location.Y");
            rectangularEntryContainer.SetLocation(location);

            // The seeds 80 and 50 reach SetXSize and SetYSize whenever the serializer leaves them
            // unchanged.
            int xSize = 80;
            argSerializer.Import_Coord (ref xSize, "XSize");
            rectangularEntryContainer.SetXSize(xSize);

            int ySize = 50;
            argSerializer.Import_Coord (ref ySize, "YSize");
            rectangularEntryContainer.SetYSize(ySize);

            var lineWidth = Rt_Schematic.TSize.eSmall;
            argSerializer.Import_Size (ref lineWidth, "LineWidth");
            rectangularEntryContainer.SetLineWidth(lineWidth);

            uint color = 0;
            argSerializer.Import_Color (ref color, "Color");
            rectangularEntryContainer.SetColor(color);

            uint areaColor = 0;
            argSerializer.Import_Color (ref areaColor, "AreaColor");
            rectangularEntryContainer.SetAreaColor(areaColor);
        }

        // -----------------------------------------------------------------------------------
        //      T R Y    P A R S E    O L D    D B    L I B R A R Y    N A M E
        // -----------------------------------------------------------------------------------

        bool TryParseOldDBLibraryName (string libraryName, out string databaseLibraryName, out string databaseTableName)
        {
            // The out values are set before any return, so on failure the caller gets the input
            // name unchanged and an empty table name.
            databaseLibraryName = libraryName;
            databaseTableName = string.Empty;

            if (string.IsNullOrEmpty(libraryName))
                return false;

            // The match is case-insensitive, so ".dblib/" and ".DbLib/" also qualify. Only the
            // first occurrence is used.
            int index = libraryName.IndexOf(".DBLIB/", StringComparison.OrdinalIgnoreCase);

            // There is failure to parse "Table" name by ".DBLIB/" occurrence
            if (index == -1)
                return false;

            // The string contains ".DBLIB/", followed by the table name
            databaseLibraryName = libraryName.Substring(0, index + "DBLIB".Length + 1);
            // Example: "Parts.DbLib/Resistors" has the marker at index 5. The library name keeps
            // characters 0..10, "Parts.DbLib", and the table starts at 5+7 = 12, giving
            // "Resistors". A name ending in the marker yields an empty table name and still
            // returns true.
            databaseTableName = libraryName.Substring(index + ".DBLIB/".Length, libraryName.Length - index - ".DBLIB/".Length);

            return true;
        }

        // ===================================================================================
        //     E X P O R T    S T Y L E    &    F O N T    T A B L E
        // ===================================================================================

        // create font table and export to channel stream

        void ExportStyleAndFontTable (RT_SchDataModel.ISchDataSerializer argSerializer, Sch.Interfaces.Objects.ISchDataDocument argDocument)
        {
            // Resets save-flags for all Fonts OnFile
            var fontManager = Melnotro.Sch.DataModel.FontManager.SchDataFontManager.Instance;

            // The order matters: clear the flags, let the document mark its fonts, build the
            // translator from those marks, then write. ExportFontTable writes only flagged fonts,
            // so the flags must be current before it runs.
            fontManager.ResetSaveFlags();

            // Marks the Fonts used by the document
            argDocument.MarkFontEntryInFontTable();

            // Sets new FontIds for Fonts which was marked, according
            // with order of entry in array
            fontManager.SetupTranslatorTableForExportToFile();

            ExportFontTable(argSerializer);
        }

        // load font table from channel stream

        FontIdTranslator ImportStyleAndFontTable (RT_SchDataModel.ISchDataSerializer argSerializer)
        {
            // (returns translator-table with FontId-translation from file to memory for this document)
            return ImportFontTable (argSerializer);
        }

        // ***********************************************************************************
        //                           P R I V A T E   M E T H O D S
        // ***********************************************************************************

        // ===================================================================================
        //    E X P O R T    F O N T   -   T A B L E
        // ===================================================================================

        void ExportFontTable (ISchDataSerializer argSerializer)
        {
            // FontIdCount is written first. ImportFontTable uses it as its loop bound, so it must
            // equal the number of fonts whose save flag is set.
            Melnotro.Sch.DataModel.FontManager.SchDataFontManager fontManager = Melnotro.Sch.DataModel.FontManager.SchDataFontManager.Instance;

            // export flagged font set

            argSerializer.Export_ShortInt (fontManager.FlagedFontIdCount(), "FontIdCount");

            // i is the file-side id and counts only flagged fonts, while j walks every in-memory
            // id 1..count. E.g. with fonts 2 and 5 flagged, font 2 is written under suffix 1 and
            // font 5 under suffix 2.
            var i = 1;
            int count = fontManager.GetFontCount();
            for (int j = 1; j <= count; j++)
            {
                if (!fontManager.GetSaveFlag(j)) 
                    continue;

                // The suffix makes each key unique per font, and ImportFontTable rebuilds the same
                // names.
                string index = i.ToString();

                argSerializer.Export_ShortInt (fontManager.GetSize     (j), "Size"      + index);
                argSerializer.Export_ShortInt (fontManager.GetRotation (j), "Rotation"  + index);
                argSerializer.Export_Boolean  (fontManager.GetUnderLine(j), "Underline" + index);
                argSerializer.Export_Boolean  (fontManager.GetItalic   (j), "Italic"    + index);
                argSerializer.Export_Boolean  (fontManager.GetBold     (j), "Bold"      + index);
                argSerializer.Export_Boolean  (fontManager.GetStrikeOut(j), "StrikeOut" + index);
                argSerializer.Export_String   (fontManager.GetFontName (j), "FontName"  + index);
                i++;
            }
        }

        // ===================================================================================
        //    I M P O R T    F O N T   -   T A B L E
        // ===================================================================================

        FontIdTranslator ImportFontTable (ISchDataSerializer argSerializer)
        {
            SchDataFontManager fontManager = Melnotro.Sch.DataModel.FontManager.SchDataFontManager.Instance;

            // A new translator is handed to the font manager to reset before any mapping is
            // recorded in it.
            FontIdTranslator result = new FontIdTranslator();
            fontManager.ResetFontIdTranslator(result);

            int mFontIdCount = 0;
            argSerializer.Import_ShortInt (ref mFontIdCount, "FontIdCount");

            // File ids run 1..FontIdCount, matching the dense numbering produced by
            // ExportFontTable.
            for (int i = 1; i <= mFontIdCount; i++)
            {
                string index = i.ToString();
                int size = 0;
                argSerializer.Import_ShortInt (ref size, "Size" + index);
                int rotation = 0;
                argSerializer.Import_ShortInt (ref rotation, "Rotation" + index);
                bool underline = false;
                argSerializer.Import_Boolean (ref underline, "Underline" + index);
                bool italic = false;
                argSerializer.Import_Boolean (ref italic, "Italic" + index);
                bool bold = false;
                argSerializer.Import_Boolean (ref bold, "Bold" + index);
                bool strikeOut = false;
                argSerializer.Import_Boolean (ref strikeOut, "StrikeOut" + index);
                string fontName = string.Empty;
                argSerializer.Import_String (ref fontName, "FontName" + index);
                // A missing or empty font name falls back to "Times New Roman".
                fontName = string.IsNullOrEmpty(fontName) ? "Times New Roman" : fontName;

                // Get existing or newly constructed fontId for this font acc.to file information
                int memoryFontId = fontManager.GetFontID(size, rotation, underline, italic, bold, strikeOut, fontName);

                // The returned translator maps file id i to this memory id.
                fontManager.SetFontIDInTranslator(i, memoryFontId, result);
            }

            return result;
        }

        // ===================================================================================
        //     E X P O R T    D A T A    H A R N E S S    B U N D L E    S U B L I N E
        // ===================================================================================

        void ExportHarnessBundleSubLineData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Here the type test comes before the base export, so other objects write nothing at
            // all, not even the data-object fields.
            if (!(objectInstance is ISchDataHarnessBundleSubLineData sublineData)) return;

            ExportDataObject(serializer, sublineData);

            // Length is written twice: as a legacy int coordinate under "Length", and in full
            // under "LengthLong".
            var oldInt = GetBackwardCompatibleLengthValue(sublineData.Length);
            serializer.Export_Coord(oldInt, "Length");

            // All three stored lengths are written whatever LengthType is.
            serializer.Export_HarnessWireLengthType(sublineData.LengthType, "LengthType");
            serializer.Export_Long(sublineData.Length, "LengthLong");
            serializer.Export_Long(sublineData.UserLength, "UserLength");
            serializer.Export_Long(sublineData.LengthOffset, "LengthOffset");
            ExportConnectedObjectsUniqueIds(sublineData.BundlesToGoThroughUniqueIds, serializer, "BundlesToGoThroughUniqueIdsCount", "BundleToGoThroughUniqueId");
        }

        // ===================================================================================
        //     I M P O R T    D A T A    H A R N E S S    B U N D L E    S U B L I N E
        // ===================================================================================

        void ImportHarnessBundleSubLineData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            if (!(objectInstance is ISchDataHarnessBundleSubLineData sublineData)) return;

            ImportDataObject(serializer, sublineData);
            
            var oldInt = 0;
            serializer.Import_Coord(ref oldInt, "Length");
            // The legacy int value is applied first and replaced by LengthLong only when that is
            // non-zero, so data with only "Length" keeps it. E.g. 3,000,000,000 is stored as
            // Length 0 and LengthLong 3,000,000,000, and reads back as the long value.
            sublineData.Length = oldInt;
            
            var lengthType = THarnessWireLengthType.eCalculated;
            serializer.Import_HarnessWireLengthType(ref lengthType, "LengthType");
            sublineData.LengthType = lengthType;
            
            var longLengthValue = 0L;
            serializer.Import_Long(ref longLengthValue, "LengthLong");
            if (longLengthValue != 0) sublineData.Length = longLengthValue;
            
            // UserLength and LengthOffset have no legacy int form and are read directly.
            var userLength = 0L;
            serializer.Import_Long(ref userLength, "UserLength");
            sublineData.UserLength = userLength;
            
            var offset = 0L;
            serializer.Import_Long(ref offset, "LengthOffset");
            sublineData.LengthOffset = offset;
            
            sublineData.AddBundlesToGoThroughUniqueIds(ImportConnectedObjectsUniqueIds(serializer,
                "BundlesToGoThroughUniqueIdsCount", "BundleToGoThroughUniqueId"));
        }

        /// <summary>
        /// Writes the count, then each id under a 1-based suffixed key. An empty list writes
        /// nothing, and the import sees that as an empty list when its count stays 0.
        /// </summary>
        void ExportConnectedObjectsUniqueIds(IReadOnlyList<string> connectedObjectsUniqueIds, ISchDataSerializer serializer, string parameterNameConnectedObjectsUniqueIdsCount, string parameterNameConnectedObjectUniqueId)
        {
            var count = connectedObjectsUniqueIds.Count;
            if (count == 0) return;

            serializer.Export_ASCIIOnlyLongInt(count, parameterNameConnectedObjectsUniqueIdsCount);
            var i = 0;
            // Ids are sorted with the default string comparer, so the written order does not
            // depend on the order of the list.
            foreach (var connectedObjectUniqueId in connectedObjectsUniqueIds.OrderBy(connectedObjectUniqueId => connectedObjectUniqueId))
            {
                i++;
                serializer.Export_ASCIIOnlyString(connectedObjectUniqueId, $"{parameterNameConnectedObjectUniqueId}{i}");
            }
        }

        IReadOnlyList<string> ImportConnectedObjectsUniqueIds(ISchDataSerializer serializer, string parameterNameConnectedObjectsUniqueIdsCount, string parameterNameConnectedObjectUniqueId)
        {
            var count = 0;
            serializer.Import_ASCIIOnlyLongInt(ref count, parameterNameConnectedObjectsUniqueIdsCount);
            // A count of 0 returns the shared empty list instead of allocating a new one.
            if (count == 0) return Melnotro.Sch.Base.Utils.ListUtils.EmptyStringList;

            var result = new List<string>(count);
            // Keys are read with suffixes 1..count, matching the export's numbering.
            for (int i = 1; i <= count; i++)
            {
                var connectedObjectUniqueId = string.Empty;
                serializer.Import_ASCIIOnlyString(ref connectedObjectUniqueId, $"{parameterNameConnectedObjectUniqueId}{i}");
                result.Add(connectedObjectUniqueId);
            }

            return result;
        }

        void ExportStringMap(IEnumerable<KeyValuePair<string, string>> map, ISchDataSerializer serializer, string countParameterName, string keyParameterName, string valueParameterName)
        {
            // The map is enumerated twice, once by Count() and once by foreach, so it must yield
            // the same pairs both times.
            var count = map.Count();
            if (count == 0) return;

            serializer.Export_ASCIIOnlyLongInt(count, countParameterName);
            var i = 0;
            foreach (var kvp in map)
            {
                i++;
                serializer.Export_ASCIIOnlyString(kvp.Key, $"{keyParameterName}{i}");
                serializer.Export_ASCIIOnlyString(kvp.Value, $"{valueParameterName}{i}");
            }
        }

        IEnumerable<KeyValuePair<string, string>> ImportStringMap(ISchDataSerializer serializer, string countParameterName, string keyParameterName, string valueParameterName)
        {
            var count = 0;
            serializer.Import_ASCIIOnlyLongInt(ref count, countParameterName);
            // This is an iterator: nothing is read from the serializer until the result is
            // enumerated, and each enumeration reads the count and pairs again.
            if (count == 0) yield break;

            for (var i = 1; i <= count; i++)
            {
                var key = string.Empty;
                var value = string.Empty;
                serializer.Import_ASCIIOnlyString(ref key, $"{keyParameterName}{i}");
                serializer.Import_ASCIIOnlyString(ref value, $"{valueParameterName}{i}");
                yield return new KeyValuePair<string, string>(key, value);
            }
        }

        void ImportStringList(ICollection<string> items, ISchDataSerializer serializer, string countParameterName, string itemParameterName)
        {
            // The target is cleared first, so a count of 0 leaves it empty.
            items.Clear();
            var count = 0;
            serializer.Import_ASCIIOnlyLongInt(ref count, countParameterName);
            for (var i = 1; i <= count; i++)
            {
                var item = string.Empty;
                serializer.Import_ASCIIOnlyString(ref item, itemParameterName + i.ToString());
                items.Add(item);
            }
        }

        void ExportStringList(IEnumerable<string> items, ISchDataSerializer serializer, string countParameterName, string itemParameterName)
        {
            // As in ExportStringMap, items is enumerated twice and must give the same sequence
            // both times.
            var count = items.Count();
            if (count <= 0) return;

            // The post-increment gives suffixes 1, 2, 3 and so on, which ImportStringList reads
            // back in that order.
            var i = 1;
            serializer.Export_ASCIIOnlyLongInt(count, countParameterName);
            foreach (var item in items) serializer.Export_ASCIIOnlyString(item, itemParameterName + (i++).ToString());
        }

        /// <summary>
        /// Functions are added to whatever the collection already holds; this method does not clear
        /// it first.
        /// </summary>
        void ImportAlternatePinFunctions(ISchDataPinFunctions functions, ISchDataSerializer serializer,
            string functionCountArgument, string functionArgument)
        {
            int functionCount = 0;
            serializer.Import_ASCIIOnlyLongInt(ref functionCount, functionCountArgument);

            for (int i = 1; i <= functionCount; i++)
            {
                string function = string.Empty;
                serializer.Import_ASCIIOnlyString(ref function, functionArgument + i);
                functions.AddFunction(function);
            }
        }

        void ExportAlternatePinFunctions(ISchDataPinFunctions functions, ISchDataSerializer serializer,
            string functionCountArgument, string functionArgument)
        {
            // GetFunction is called with 1-based indexes 1..functionCount, the same numbers used
            // as key suffixes.
            var functionCount = functions.GetFunctionCount();
            if (functionCount > 0)
            {
                serializer.Export_ASCIIOnlyLongInt(functionCount, functionCountArgument);
                for (int i = 1; i <= functionCount; i++)
                {
                    string function = functions.GetFunction(i);
                    serializer.Export_ASCIIOnlyString(function, functionArgument + i);
                }
            }
        }

        void ImportDefaultCrossSheetHidden(ISchDataObject dataObject, ISchDataSerializer serializer)
        {
            // Only global objects carry DefaultCrossRefHidden. Both directions test
            // IsGlobalObject, so the key is written and read for the same objects.
            if (dataObject.IsGlobalObject())
            {
                var defaultCrossRefHidden = false;
                serializer.Import_Boolean(ref defaultCrossRefHidden, "DefaultCrossRefHidden");
                // A global object of any other type still reads the flag but ignores it.
                switch (dataObject)
                {
                    case GlobalSchDataPort globalPort:
                        globalPort.SetDefaultCrossRefHidden(defaultCrossRefHidden); break;
                    case GlobalSchDataSheetEntry globalSheetEntry:
                        globalSheetEntry.SetDefaultCrossRefHidden(defaultCrossRefHidden); break;
                    case GlobalSchDataCrossSheetConnector globalCrossSheetConnector:
                        globalCrossSheetConnector.SetDefaultCrossRefHidden(defaultCrossRefHidden); break;
                    case GlobalSchDataPower globalPower:
                        globalPower.SetDefaultCrossRefHidden(defaultCrossRefHidden); break;
                }
            }
        }

        void ExportDefaultCrossSheetHidden(ISchDataObject dataObject, ISchDataSerializer serializer)
        {
            if (dataObject.IsGlobalObject())
            {
                var defaultCrossRefHidden = false;
                // Global objects of any other type write false.
                switch (dataObject)
                {
                    case GlobalSchDataPort globalPort: defaultCrossRefHidden = globalPort.GetDefaultCrossRefHidden(); break;
                    case GlobalSchDataSheetEntry globalSheetEntry: defaultCrossRefHidden = globalSheetEntry.GetDefaultCrossRefHidden(); break;
                    case GlobalSchDataCrossSheetConnector globalCrossConnector: defaultCrossRefHidden = globalCrossConnector.GetDefaultCrossRefHidden(); break;
                    case GlobalSchDataPower globalPower: defaultCrossRefHidden = globalPower.GetDefaultCrossRefHidden(); break;
                }
                serializer.Export_Boolean(defaultCrossRefHidden, "DefaultCrossRefHidden");
            }
        }
        
        // The value of "Length" parameter of harness DataObjects.
        // Earlier it was "Coordinate"
        private int GetBackwardCompatibleLengthValue(long length)
        {
            // Lengths above int.MaxValue become 0 instead of being truncated. E.g. 5,000 stays
            // 5,000, and 3,000,000,000 becomes 0.
            if (length > int.MaxValue)
                return 0;

            return (int)length;
        }
    }
}
