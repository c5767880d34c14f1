/*
 * Reads and writes a set of schematic object kinds as named fields through an ISchDataSerializer:
 * harness wire breaks, associated objects, functional blocks, connection lines and text frames,
 * schematic blocks, reuse block info and reuse sheet symbols. Most Export/Import pairs first
 * delegate to a shared base routine (rectangle, wire, sheet symbol, graphical object or data
 * object) and only then, if the object implements the specific interface, handle their own fields,
 * so the base fields are written even for objects that fail the type test. Each Import seeds a
 * local with a default, passes it by ref to the serializer and then assigns it, so the default is
 * what stands when a key is not present. Schematic blocks and reuse sheet symbols end with the
 * same tail: power-name mappings, server parameter names and a nested reuse block info record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using AssociatedObjectType = Melnotro.Sch.Interfaces.Objects.AssociatedObjectType;
using ISchDataAssociatedObjects = Melnotro.Sch.Interfaces.Objects.ISchDataAssociatedObjects;
using ISchDataContainer = Melnotro.Sch.Interfaces.Objects.ISchDataContainer;
using ISchDataFunctionalBlock = Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign.ISchDataFunctionalBlock;
using ISchDataFunctionalConnectionLine = Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign.ISchDataFunctionalConnectionLine;
using ISchDataGraphicalObject = Melnotro.Sch.Interfaces.Objects.ISchDataGraphicalObject;
using ISchDataHarnessDesignatedCord = Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessDesignatedCord;
using ISchDataHarnessWireBreak = Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessWireBreak;
using ISchDataReuseBlockImplementation = Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockImplementation;
using ISchDataReuseBlockImplementationInfo = Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockImplementationInfo;
using ISchDataReuseSheetSymbol = Melnotro.Sch.Interfaces.Objects.ISchDataReuseSheetSymbol;
using ISchDataSchematicBlock = Melnotro.Sch.Interfaces.Objects.ISchDataSchematicBlock;
using RT_SchDataModel;
using ISchDataObject = RT_SchDataModel.ISchDataObject;
using ISchDataSerializer = RT_SchDataModel.ISchDataSerializer;
using LineStyle = Rt_Schematic.TLineStyle;
using Location = rt_basic.TLocation;
using RotationBy90 = Rt_Schematic.TRotationBy90;
using Size = Rt_Schematic.TSize;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        /// <summary>
        /// Writes the cross-sheet connector fields first and then the wire-break extras; the type
        /// test comes before the base call, so an object that is not a wire break writes nothing at
        /// all here.
        /// </summary>
        protected override void ExportHarnessWireBreak(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            if (!(objectInstance is ISchDataHarnessWireBreak argWireBreak)) return;

            ExportCrossSheetConnector(serializer, objectInstance);
            // The wire's unique id is stored under the key "ConnectedObjectUniqueId", not under
            // the property name, so any reader must use this key.
            serializer.Export_DynamicString(argWireBreak.ConnectedWireUniqueId, "ConnectedObjectUniqueId");
            serializer.Export_Color(argWireBreak.SecondaryColor, "SecondaryColor");
            serializer.Export_Color(argWireBreak.TertiaryColor, "TertiaryColor");
            serializer.Export_Color(argWireBreak.BorderColor, "BorderColor");
            serializer.Export_DynamicString(argWireBreak.PrimaryColorName, "PrimaryColorName");
            serializer.Export_DynamicString(argWireBreak.SecondaryColorName, "SecondaryColorName");
            serializer.Export_DynamicString(argWireBreak.TertiaryColorName, "TertiaryColorName");
            serializer.Export_DynamicString(argWireBreak.BorderColorName, "BorderColorName");
            serializer.Export_DynamicString(argWireBreak.VaultGUID, "VaultGUID");
            serializer.Export_DynamicString(argWireBreak.ItemGUID, "ItemGUID");
            serializer.Export_DynamicString(argWireBreak.RevisionGUID, "RevisionGUID");
            serializer.Export_DynamicString(argWireBreak.DesignItemId, "DesignItemId");
            serializer.Export_DynamicString(argWireBreak.SourceLibraryName, "SourceLibraryName");
        }
        
        /// <summary>
        /// Writes the shared data-object header and then the associated object type, and only for
        /// objects that implement ISchDataAssociatedObjects.
        /// </summary>
        protected override void ExportAssociatedObjects(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            if (!(objectInstance is ISchDataAssociatedObjects argAssociatedObjects))
                return;
            ExportDataObject(serializer, objectInstance);
            // The enum travels as a single byte; ImportAssociatedObjects casts that byte back to
            // AssociatedObjectType.
            serializer.Export_Byte((byte)argAssociatedObjects.AssociatedObjectType, "AssociatedObjectType");
        }

        protected override void ImportAssociatedObjects(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            if (!(objectInstance is ISchDataAssociatedObjects argAssociatedObjects))
                return;
            ImportDataObject(serializer, objectInstance);
            // Starts at 0, so when the key is absent the object gets the AssociatedObjectType
            // whose value is 0.
            byte tempValue = default;
            serializer.Import_Byte(ref tempValue, "AssociatedObjectType");
            argAssociatedObjects.AssociatedObjectType = (AssociatedObjectType)tempValue;
        }

        /// <summary>
        /// The electronics system design document has no fields of its own and uses the generic
        /// document layout unchanged, so both formats stay identical.
        /// </summary>
        protected override void ExportElectronicsSystemDesignDocument(ISchDataSerializer argSerializer, ISchDataObject argObject) => ExportDocument(argSerializer, argObject);

        protected override void ImportElectronicsSystemDesignDocument(ISchDataSerializer argSerializer, ISchDataObject argObject) => ImportDocument(argSerializer, argObject);

        /// <summary>
        /// Rectangle fields are written before the type test, so any object routed here gets a
        /// rectangle record even if it is not a functional block.
        /// </summary>
        protected override void ExportFunctionalBlock(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportRectangle(argSerializer, argObject);
            if (!(argObject is ISchDataFunctionalBlock argFunctionalBlock))
                return;
            argSerializer.Export_FontID(argFunctionalBlock.FontId, "FontID");
            argSerializer.Export_Color(argFunctionalBlock.TextColor, "TextColor");
            argSerializer.Export_DynamicString(argFunctionalBlock.Name, "Name");
            // SchematicFileName is stored under the key "FileName"; ImportFunctionalBlock reads
            // the same key.
            argSerializer.Export_DynamicString(argFunctionalBlock.SchematicFileName, "FileName");
        }

        protected override void ImportFunctionalBlock(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Must run before the block fields so the read order matches ExportFunctionalBlock,
            // which writes the rectangle first.
            ImportRectangle(argSerializer, argObject);
            if (!(argObject is ISchDataFunctionalBlock argFunctionalBlock))
                return;

            // FontId and TextColor both start at 1, so a record without these keys loads with font
            // 1 and color value 1 rather than 0.
            int tempFontId = 1;
            argSerializer.Import_FontID(ref tempFontId, "FontID");
            argFunctionalBlock.FontId = tempFontId;

            uint tempTextColor = 1;
            argSerializer.Import_Color(ref tempTextColor, "TextColor");
            argFunctionalBlock.TextColor = tempTextColor;

            string tempName = string.Empty;
            argSerializer.Import_DynamicString(ref tempName, "Name");
            argFunctionalBlock.Name = tempName;

            string tempSchematicFileName = string.Empty;
            argSerializer.Import_DynamicString(ref tempSchematicFileName, "FileName");
            argFunctionalBlock.SchematicFileName = tempSchematicFileName;
        }

        /// <summary>
        /// Writes the plain wire record first and then the instance label and designator lock.
        /// </summary>
        protected override void ExportFunctionalConnectionLine(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportWire(argSerializer, argObject);
            if (!(argObject is ISchDataFunctionalConnectionLine argFunctionalConnectionLine))
                return;
            argSerializer.Export_DynamicString(argFunctionalConnectionLine.InstanceLabel, "InstanceLabel");
            // The explicit cast means every functional connection line passed here must also
            // implement ISchDataHarnessDesignatedCord; otherwise the cast throws
            // InvalidCastException.
            argSerializer.Export_Boolean(((ISchDataHarnessDesignatedCord)argFunctionalConnectionLine).DesignatorLocked, "DesignatorLocked");
        }

        protected override void ImportFunctionalConnectionLine(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Reads the wire fields first, matching the order ExportFunctionalConnectionLine
            // writes them.
            ImportWire(argSerializer, argObject);
            if (!(argObject is ISchDataFunctionalConnectionLine argFunctionalConnectionLine))
                return;
            string tempInstanceLabel = string.Empty;
            argSerializer.Import_DynamicString(ref tempInstanceLabel, "InstanceLabel");
            argFunctionalConnectionLine.InstanceLabel = tempInstanceLabel;
            // A missing DesignatorLocked key loads as unlocked; the cast on the next line carries
            // the same ISchDataHarnessDesignatedCord requirement as on export.
            bool tempDesignatorLocked = false;
            argSerializer.Import_Boolean(ref tempDesignatorLocked, "DesignatorLocked");
            ((ISchDataHarnessDesignatedCord)argFunctionalConnectionLine).DesignatorLocked = tempDesignatorLocked;
        }

        /// <summary>
        /// A functional text frame has no fields beyond a normal text frame, so both directions
        /// reuse the text frame layout.
        /// </summary>
        protected override void ExportFunctionalTextFrame(ISchDataSerializer argSerializer, ISchDataObject argObject) => ExportTextFrame(argSerializer, argObject);

        protected override void ImportFunctionalTextFrame(ISchDataSerializer argSerializer, ISchDataObject argObject) => ImportTextFrame(argSerializer, argObject);


        /// <summary>
        /// Starts with the data-object and graphical-object headers, then writes the block's
        /// geometry, style, identity and reuse data; ImportSchematicBlock reads the same keys in
        /// the same order.
        /// </summary>
        protected override void ExportSchematicBlock(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportGraphicalObject(argSerializer, argObject);
            if (!(argObject is ISchDataSchematicBlock schematicBlock))
                return;
            // The casts to ISchDataReuseBlockImplementation, ISchDataGraphicalObject and
            // ISchDataObject require the block to implement those interfaces, or the cast throws.
            argSerializer.Export_DynamicString(((ISchDataReuseBlockImplementation)schematicBlock).BlockName, "Name");
            argSerializer.Export_Coord(((ISchDataGraphicalObject)schematicBlock).GetLocation().X, "Location.X");
            argSerializer.Export_Coord(((ISchDataGraphicalObject)schematicBlock).GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(schematicBlock.Corner.X, "Corner.X");
            argSerializer.Export_Coord(schematicBlock.Corner.Y, "Corner.Y");
            // The line style is written through Export_LineStyle under the key "LineStyleExt", and
            // Import_LineStyle reads that key back.
            argSerializer.Export_LineStyle(schematicBlock.LineStyle, "LineStyleExt");
            argSerializer.Export_Size(schematicBlock.LineWidth, "LineWidth");
            argSerializer.Export_RotationBy90(schematicBlock.Orientation, "Orientation");
            argSerializer.Export_Color(((ISchDataGraphicalObject)schematicBlock).GetColor(), "Color");
            argSerializer.Export_Color(((ISchDataGraphicalObject)schematicBlock).GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(schematicBlock.IsSolid, "IsSolid");
            argSerializer.Export_Boolean(schematicBlock.Transparent, "Transparent");
            argSerializer.Export_DynamicString(((ISchDataObject)schematicBlock).GetUniqueId(), "UniqueID");
            argSerializer.Export_Boolean(((ISchDataReuseBlockImplementation)schematicBlock).DesignatorLocked, "DesignatorLocked");
            argSerializer.Export_DynamicString(schematicBlock.DesignItemId, "DesignItemId");
            argSerializer.Export_DynamicString(schematicBlock.SourceLibraryName, "SourceLibraryName");
            // Entries are sorted by key before writing, so the same mappings always produce the
            // same field order whatever order the dictionary enumerates in.
            ExportStringMap(schematicBlock.PowerObjectsNameMappings.OrderBy(entry => entry.Key), argSerializer, "PowerObjectsNameMappingsCount", "PowerObjectsNameOriginal", "PowerObjectsNameMapped");
            ExportStringList(((ISchDataReuseBlockImplementation)schematicBlock).ServerParametersNames, argSerializer, "RBServerParametersCount", "RBServerParametersName");
            // The reuse block info is written as part of the block's own record, after all the
            // block fields, so ImportSchematicBlock must read it last as well.
            ExportReuseBlockImplementationInfo(argSerializer, ((ISchDataReuseBlockImplementation)schematicBlock).ReuseBlockInfo);
        }

        protected override void ImportSchematicBlock(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Reads the shared headers first, because ExportSchematicBlock wrote them before any
            // block field.
            ImportGraphicalObject(argSerializer, argObject);

            if (!(argObject is ISchDataSchematicBlock schematicBlock))
                return;

            string tempName = string.Empty;
            argSerializer.Import_DynamicString(ref tempName, "Name");
            ((ISchDataReuseBlockImplementation)schematicBlock).BlockName = tempName;

            // Both fields are zeroed first because C# requires a variable passed by ref, here a
            // field of a local struct, to be definitely assigned; this also gives 0,0 when the
            // keys are absent.
            Location tempLocation;
            tempLocation.X = 0;
            tempLocation.Y = 0;
            argSerializer.Import_Coord(ref tempLocation.X, "Location.X");
            argSerializer.Import_Coord(ref tempLocation.Y, "Location.Y");
            ((ISchDataGraphicalObject)schematicBlock).SetLocation(tempLocation);

            // The corner is read into a separate local so a missing corner key yields 0,0 and not
            // the location just read.
            Location tempLocationExtent;
            tempLocationExtent.X = 0;
            tempLocationExtent.Y = 0;
            argSerializer.Import_Coord(ref tempLocationExtent.X, "Corner.X");
            argSerializer.Import_Coord(ref tempLocationExtent.Y, "Corner.Y");
            schematicBlock.Corner = tempLocationExtent;

            // Fallbacks for absent keys: solid line, smallest width, no rotation, and color and
            // area color 0.
            LineStyle tempLineStyle = LineStyle.eLineStyleSolid;
            argSerializer.Import_LineStyle(ref tempLineStyle, "LineStyleExt");
            schematicBlock.LineStyle = tempLineStyle;

            Size tempLineWidth = Size.sz_Smallest;
            argSerializer.Import_Size(ref tempLineWidth, "LineWidth");
            schematicBlock.LineWidth = tempLineWidth;

            RotationBy90 tempOrientation = RotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref tempOrientation, "Orientation");
            schematicBlock.Orientation = tempOrientation;

            uint tempColor = 0;
            argSerializer.Import_Color(ref tempColor, "Color");
            ((ISchDataGraphicalObject)schematicBlock).SetColor(tempColor);

            uint tempAreaColor = 0;
            argSerializer.Import_Color(ref tempAreaColor, "AreaColor");
            ((ISchDataGraphicalObject)schematicBlock).SetAreaColor(tempAreaColor);

            // IsSolid defaults to true and Transparent to false, so a record without these keys
            // loads as a filled, opaque block.
            bool tempIsSolid = true;
            argSerializer.Import_Boolean(ref tempIsSolid, "IsSolid");
            schematicBlock.IsSolid = tempIsSolid;

            bool tempTransparent = false;
            argSerializer.Import_Boolean(ref tempTransparent, "Transparent");
            schematicBlock.Transparent = tempTransparent;

            // The unique id is restored on the object itself, so references to this block by id
            // line up again after loading.
            string tempUniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref tempUniqueId, "UniqueID");
            ((ISchDataObject)schematicBlock).SetUniqueId(tempUniqueId);

            bool tempDesignatorLocked = false;
            argSerializer.Import_Boolean(ref tempDesignatorLocked, "DesignatorLocked");
            ((ISchDataReuseBlockImplementation)schematicBlock).DesignatorLocked = tempDesignatorLocked;

            string tempDesignItemId = string.Empty;
            argSerializer.Import_DynamicString(ref tempDesignItemId, "DesignItemId");
            schematicBlock.DesignItemId = tempDesignItemId;

            string tempSourceLibraryName = string.Empty;
            argSerializer.Import_DynamicString(ref tempSourceLibraryName, "SourceLibraryName");
            schematicBlock.SourceLibraryName = tempSourceLibraryName;

            // Entries are only added for keys not already in the dictionary, which is not cleared
            // first; an existing entry wins, and for a key repeated in the file the first value
            // wins. For example, an existing "VCC" to "VCC_1" entry stays when the file maps "VCC"
            // to "VCC_2".
            ImportStringMap(argSerializer, "PowerObjectsNameMappingsCount", "PowerObjectsNameOriginal", "PowerObjectsNameMapped").ForEach(entry => { if (!schematicBlock.PowerObjectsNameMappings.ContainsKey(entry.Key)) schematicBlock.PowerObjectsNameMappings.Add(entry.Key, entry.Value); });
            // Fills the block's own ServerParametersNames list in place rather than assigning a
            // new list.
            ImportStringList(((ISchDataReuseBlockImplementation)schematicBlock).ServerParametersNames, argSerializer, "RBServerParametersCount", "RBServerParametersName");
            // Read last, matching ExportSchematicBlock, which writes the reuse block info after
            // every other block field.
            ImportReuseBlockImplementationInfo(argSerializer, ((ISchDataReuseBlockImplementation)schematicBlock).ReuseBlockInfo);
        }

        /// <summary>
        /// Writes the reuse block identity, three GUID groups (block, schematic snippet, PCB
        /// snippet), the dissolved flag, the member object ids and the file-name and parameter
        /// maps; objects that are not reuse block info write nothing.
        /// </summary>
        protected override void ExportReuseBlockImplementationInfo(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            if (!(argObject is ISchDataReuseBlockImplementationInfo reuseBlockInfo))
                return;
            argSerializer.Export_DynamicString(reuseBlockInfo.BlockName, "Name");
            argSerializer.Export_DynamicString(reuseBlockInfo.BlockDescription, "Description");
            argSerializer.Export_DynamicString(reuseBlockInfo.DesignItemId, "DesignItemId");
            argSerializer.Export_DynamicString(reuseBlockInfo.BlockServerName, "BlockServerName");
            argSerializer.Export_DynamicString(reuseBlockInfo.BlockVaultGuid, "BlockVaultGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.BlockItemGuid, "BlockItemGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.BlockItemRevisionGuid, "BlockItemRevisionGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.SchSnippetVaultGuid, "SchSnippetVaultGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.SchSnippetItemGuid, "SchSnippetItemGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.SchSnippetItemRevisionGuid, "SchSnippetItemRevisionGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.PcbSnippetVaultGuid, "PcbSnippetVaultGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.PcbSnippetItemGuid, "PcbSnippetItemGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.PcbSnippetItemRevisionGuid, "PcbSnippetItemRevisionGUID");
            argSerializer.Export_DynamicString(reuseBlockInfo.ReuseBlockId, "ReuseBlockId");
            argSerializer.Export_Boolean(reuseBlockInfo.IsDissolved, "IsDissolved");
            // Ids are joined with '|'; for example ["A1","B2"] becomes "A1|B2". An id that itself
            // contains '|' would come back as several ids after the Split on import.
            string uniqueObjectsIdsAsText = string.Join("|", reuseBlockInfo.ObjectsUniqueId);
            // An empty id list, or a list holding one empty id, gives an empty string and the key
            // is skipped; on import the seeded empty string then leaves the list empty.
            if (!string.IsNullOrEmpty(uniqueObjectsIdsAsText))
                argSerializer.Export_DynamicString(uniqueObjectsIdsAsText, "ReuseBlockObjectsIds");
            // Sorted by key so the output order is deterministic, as with the power-name mappings.
            ExportStringMap(reuseBlockInfo.DocsFileNamesMappings.OrderBy(entry => entry.Key), argSerializer, "DocsFileNamesMappingsCount", "DocFileNameOriginal", "DocFileNameMapped");
            // Parameters are written only for a dissolved block that has some;
            // ImportReuseBlockImplementationInfo decides whether to read them from IsDissolved
            // alone, so that flag must be written before this map.
            if (reuseBlockInfo.IsDissolved && !reuseBlockInfo.Parameters.IsEmpty())
                ExportStringMap(reuseBlockInfo.Parameters, argSerializer, "ParametersCount", "ParameterName", "ParameterValue");
        }

        /// <summary>
        /// Reads the fields in the order ExportReuseBlockImplementationInfo writes them; the member
        /// id list is replaced, while the file-name map is only added to.
        /// </summary>
        protected override void ImportReuseBlockImplementationInfo(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            if (!(argObject is ISchDataReuseBlockImplementationInfo reuseBlockInfo))
                return;
            string tempName = string.Empty;
            argSerializer.Import_DynamicString(ref tempName, "Name");
            reuseBlockInfo.BlockName = tempName;
            string tempDescription = string.Empty;
            argSerializer.Import_DynamicString(ref tempDescription, "Description");
            reuseBlockInfo.BlockDescription = tempDescription;
            string tempDesignItemId = string.Empty;
            argSerializer.Import_DynamicString(ref tempDesignItemId, "DesignItemId");
            reuseBlockInfo.DesignItemId = tempDesignItemId;
            string tempBlockServerName = string.Empty;
            argSerializer.Import_DynamicString(ref tempBlockServerName, "BlockServerName");
            reuseBlockInfo.BlockServerName = tempBlockServerName;
            string tempVaultGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempVaultGUID, "BlockVaultGUID");
            reuseBlockInfo.BlockVaultGuid = tempVaultGUID;
            string tempItemGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempItemGUID, "BlockItemGUID");
            reuseBlockInfo.BlockItemGuid = tempItemGUID;
            string tempRevisionGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempRevisionGUID, "BlockItemRevisionGUID");
            reuseBlockInfo.BlockItemRevisionGuid = tempRevisionGUID;
            // The three GUID locals are reused for each group and reset to empty before every
            // read, so a missing snippet key cannot carry over the block's GUID read just before.
            tempVaultGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempVaultGUID, "SchSnippetVaultGUID");
            reuseBlockInfo.SchSnippetVaultGuid = tempVaultGUID;
            tempItemGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempItemGUID, "SchSnippetItemGUID");
            reuseBlockInfo.SchSnippetItemGuid = tempItemGUID;
            tempRevisionGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempRevisionGUID, "SchSnippetItemRevisionGUID");
            reuseBlockInfo.SchSnippetItemRevisionGuid = tempRevisionGUID;
            tempVaultGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempVaultGUID, "PcbSnippetVaultGUID");
            reuseBlockInfo.PcbSnippetVaultGuid = tempVaultGUID;
            tempItemGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempItemGUID, "PcbSnippetItemGUID");
            reuseBlockInfo.PcbSnippetItemGuid = tempItemGUID;
            tempRevisionGUID = string.Empty;
            argSerializer.Import_DynamicString(ref tempRevisionGUID, "PcbSnippetItemRevisionGUID");
            reuseBlockInfo.PcbSnippetItemRevisionGuid = tempRevisionGUID;
            string tempReuseBlockId = string.Empty;
            argSerializer.Import_DynamicString(ref tempReuseBlockId, "ReuseBlockId");
            reuseBlockInfo.ReuseBlockId = tempReuseBlockId;
            // IsDissolved must be read before the parameter map at the end, since that read is
            // gated on it.
            bool isDissolved = default(bool);
            argSerializer.Import_Boolean(ref isDissolved, "IsDissolved");
            reuseBlockInfo.IsDissolved = isDissolved;
            string tempUniqueObjectsIdsAsText = string.Empty;
            argSerializer.Import_DynamicString(ref tempUniqueObjectsIdsAsText, "ReuseBlockObjectsIds");
            // The list is cleared before refilling, so importing into an object that already holds
            // ids replaces them instead of appending; "A1|B2" yields exactly two ids.
            reuseBlockInfo.ObjectsUniqueId.Clear();
            if (!string.IsNullOrEmpty(tempUniqueObjectsIdsAsText))
                reuseBlockInfo.ObjectsUniqueId.AddRange(tempUniqueObjectsIdsAsText.Split('|'));
            // As with the power-name mappings, existing keys are kept and only new keys from the
            // file are added.
            ImportStringMap(argSerializer, "DocsFileNamesMappingsCount", "DocFileNameOriginal", "DocFileNameMapped").ForEach(entry => { if (!reuseBlockInfo.DocsFileNamesMappings.ContainsKey(entry.Key)) reuseBlockInfo.DocsFileNamesMappings.Add(entry.Key, entry.Value); });
            // Parameters go through AddParameter instead of direct dictionary inserts, and are
            // only read when the block is dissolved.
            if (reuseBlockInfo.IsDissolved)
                ImportStringMap(argSerializer, "ParametersCount", "ParameterName", "ParameterValue").ForEach(entry => reuseBlockInfo.AddParameter(entry.Key, entry.Value));
        }

        /// <summary>
        /// Writes the sheet symbol record first, then the same reuse tail as ExportSchematicBlock:
        /// name, designator lock, sorted power-name mappings, server parameter names and the nested
        /// reuse block info.
        /// </summary>
        protected override void ExportReuseSheetSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportSheetSymbol(argSerializer, argObject);
            
            if (!(argObject is ISchDataReuseSheetSymbol reuseSheetSymbol))
                return;
            // The casts to ISchDataReuseBlockImplementation require the symbol to implement that
            // interface, or the cast throws.
            argSerializer.Export_DynamicString(((ISchDataReuseBlockImplementation)reuseSheetSymbol).BlockName, "Name");
            argSerializer.Export_Boolean(((ISchDataReuseBlockImplementation)reuseSheetSymbol).DesignatorLocked, "DesignatorLocked");
            ExportStringMap(reuseSheetSymbol.PowerObjectsNameMappings.OrderBy(entry => entry.Key), argSerializer, "PowerObjectsNameMappingsCount", "PowerObjectsNameOriginal", "PowerObjectsNameMapped");
            ExportStringList(((ISchDataReuseBlockImplementation)reuseSheetSymbol).ServerParametersNames, argSerializer, "RBServerParametersCount", "RBServerParametersName");
            ExportReuseBlockImplementationInfo(argSerializer, ((ISchDataReuseBlockImplementation)reuseSheetSymbol).ReuseBlockInfo);
        }

        protected override void ImportReuseSheetSymbol(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Reads the sheet symbol fields first, matching ExportReuseSheetSymbol, then the reuse
            // tail in the same order.
            ImportSheetSymbol(argSerializer, argObject);
            if (!(argObject is ISchDataReuseSheetSymbol reuseSheetSymbol))
                return;
            string tempName = string.Empty;
            argSerializer.Import_DynamicString(ref tempName, "Name");
            ((ISchDataReuseBlockImplementation)reuseSheetSymbol).BlockName = tempName;
            bool tempDesignatorLocked = false;
            argSerializer.Import_Boolean(ref tempDesignatorLocked, "DesignatorLocked");
            ((ISchDataReuseBlockImplementation)reuseSheetSymbol).DesignatorLocked = tempDesignatorLocked;
            // Existing power-name entries are kept; only keys not yet present are added from the
            // file.
            ImportStringMap(argSerializer, "PowerObjectsNameMappingsCount", "PowerObjectsNameOriginal", "PowerObjectsNameMapped").ForEach(entry => { if (!reuseSheetSymbol.PowerObjectsNameMappings.ContainsKey(entry.Key)) reuseSheetSymbol.PowerObjectsNameMappings.Add(entry.Key, entry.Value); });
            ImportStringList(((ISchDataReuseBlockImplementation)reuseSheetSymbol).ServerParametersNames, argSerializer, "RBServerParametersCount", "RBServerParametersName");
            ImportReuseBlockImplementationInfo(argSerializer, ((ISchDataReuseBlockImplementation)reuseSheetSymbol).ReuseBlockInfo);
        }

        /// <summary>
        /// Writes the header shared by every data object; ExportGraphicalObject and
        /// ExportAssociatedObjects call it first, so these keys always come before any
        /// type-specific field.
        /// </summary>
        private void ExportDataObject(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            argSerializer.Export_LongInt(argObject.GetOwnerIndexForSave(), "OwnerIndex");
            // Accessibility is stored inverted under the key "IsNotAccesible" (spelled as here),
            // so a missing key reads as false and the object loads as accessible.
            argSerializer.Export_Boolean(!argObject.GetIsAccessible(), "IsNotAccesible");
            argSerializer.Export_Boolean(argObject.GetOwnerIndexForSaveAdditionalList(), "OwnerIndexAdditionalList");
            argSerializer.Export_LongInt(argObject.GetIndexInSheetForSave(), "IndexInSheet");
            // IgnoreOnLoad is written only when true; ImportDataObject defaults it to false, so
            // leaving the key out has the same effect as writing false.
            if (argObject.GetIgnoreOnLoad())
                argSerializer.Export_Boolean(true, "IgnoreOnLoad");
            // Written only for containers that have a non-empty origin id; ImportDataObject reads
            // the key only for containers and falls back to an empty string.
            if (argObject is ISchDataContainer schDataContainer && !string.IsNullOrEmpty(schDataContainer.WiringDiagramOriginUniqueId))
                argSerializer.Export_DynamicString(schDataContainer.WiringDiagramOriginUniqueId, "WiringDiagramOriginUniqueId");
            argSerializer.Export_Boolean(argObject.GetIsSchematicBlockObject(), "IsSchematicBlockObject");
            string uniqueIdInReuseBlock = argObject.GetUniqueIdInReuseBlock();
            // Written with Export_String, not Export_DynamicString, and only when non-empty;
            // ImportDataObject reads it with Import_String and an empty default.
            if (uniqueIdInReuseBlock.Length != 0)
                argSerializer.Export_String(uniqueIdInReuseBlock, "UniqueIDInReuseBlock");
        }

        /// <summary>
        /// Reads the header keys in the order ExportDataObject writes them, and gives each optional
        /// key a default that matches its skipped case.
        /// </summary>
        private void ImportDataObject(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Owner index and index in sheet both default to -1 when absent, while
            // OwnerIndexAdditionalList defaults to true.
            int tempOwnerIndex = -1;
            argSerializer.Import_LongInt(ref tempOwnerIndex, "OwnerIndex");
            argObject.SetOwnerIndexForSave(tempOwnerIndex);
            bool tempIsNotAccesible = false;
            argSerializer.Import_Boolean(ref tempIsNotAccesible, "IsNotAccesible");
            argObject.SetIsAccessible(!tempIsNotAccesible);
            bool tempOwnerIndexAdditionalList = true;
            argSerializer.Import_Boolean(ref tempOwnerIndexAdditionalList, "OwnerIndexAdditionalList");
            argObject.SetOwnerIndexForSaveAdditionalList(tempOwnerIndexAdditionalList);
            int tempIndexInSheet = -1;
            argSerializer.Import_LongInt(ref tempIndexInSheet, "IndexInSheet");
            argObject.SetIndexInSheetForSave(tempIndexInSheet);
            bool tempIgnoreOnLoad = false;
            argSerializer.Import_Boolean(ref tempIgnoreOnLoad, "IgnoreOnLoad");
            argObject.SetIgnoreOnLoad(tempIgnoreOnLoad);
            // Only containers read the wiring-diagram origin id, mirroring the container test on
            // export; other objects never touch this key.
            if (argObject is ISchDataContainer schDataContainer)
            {
                string tempWiringDiagramOriginUniqueId = string.Empty;
                argSerializer.Import_DynamicString(ref tempWiringDiagramOriginUniqueId, "WiringDiagramOriginUniqueId");
                schDataContainer.WiringDiagramOriginUniqueId = tempWiringDiagramOriginUniqueId;
            }
            bool tempIsSchematicBlockObject = false;
            argSerializer.Import_Boolean(ref tempIsSchematicBlockObject, "IsSchematicBlockObject");
            argObject.SetIsSchematicBlockObject(tempIsSchematicBlockObject);
            string tempUniqueIDInReuseBlock = string.Empty;
            argSerializer.Import_String(ref tempUniqueIDInReuseBlock, "UniqueIDInReuseBlock");
            argObject.SetUniqueIdInReuseBlock(tempUniqueIDInReuseBlock);
        }

        /// <summary>
        /// Writes the data-object header first and then the owner part, display mode, selection
        /// flags, union index and graphical lock, but the last five only for graphical objects.
        /// </summary>
        private void ExportGraphicalObject(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            ExportDataObject(argSerializer, argObject);
            if (!(argObject is ISchDataGraphicalObject argGraphicalObject))
                return;

            // The owner part id is written as a short int; ImportGraphicalObject reads it back
            // into an int through Import_ShortInt.
            argSerializer.Export_ShortInt(argGraphicalObject.GetOwnerPartId(), "OwnerPartId");
            argSerializer.Export_Byte(argGraphicalObject.GetOwnerPartDisplayMode(), "OwnerPartDisplayMode");
            argSerializer.Export_Byte(argGraphicalObject.GetSelectionMemoryFlags(), "SelectionMemory");
            argSerializer.Export_LongInt(argGraphicalObject.GetUnionIndex(), "UnionIndex");
            argSerializer.Export_Boolean(argGraphicalObject.GetGraphicallyLocked(), "GraphicallyLocked");
        }

        /// <summary>
        /// Mirrors ExportGraphicalObject key for key.
        /// </summary>
        private void ImportGraphicalObject(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // The data-object header must be read first because ExportGraphicalObject writes it
            // before the graphical fields.
            ImportDataObject(argSerializer, argObject);
            if (!(argObject is ISchDataGraphicalObject argGraphicalObject))
                return;

            // Owner part id, display mode, selection flags and union index all fall back to 0 when
            // their key is absent.
            int tempOwnerPartId = 0;
            argSerializer.Import_ShortInt(ref tempOwnerPartId, "OwnerPartId");
            argGraphicalObject.SetOwnerPartId(tempOwnerPartId);

            byte tempOwnerPartDisplayMode = 0;
            argSerializer.Import_Byte(ref tempOwnerPartDisplayMode, "OwnerPartDisplayMode");
            argGraphicalObject.SetOwnerPartDisplayMode(tempOwnerPartDisplayMode);

            byte tempSelectionMemoryFlags = default;
            argSerializer.Import_Byte(ref tempSelectionMemoryFlags, "SelectionMemory");
            argGraphicalObject.SetSelectionMemoryFlags(tempSelectionMemoryFlags);

            int tempUnionIndex = default;
            argSerializer.Import_LongInt(ref tempUnionIndex, "UnionIndex");
            argGraphicalObject.SetUnionIndex(tempUnionIndex);

            // A missing GraphicallyLocked key loads as unlocked.
            bool tempGraphicallyLocked = false;
            argSerializer.Import_Boolean(ref tempGraphicallyLocked, "GraphicallyLocked");
            argGraphicalObject.SetGraphicallyLocked(tempGraphicallyLocked);
        }


        /// <summary>
        /// Writes the line style as its byte value through the ASCII-only byte writer under the key
        /// "LineStyleExt".
        /// </summary>
        private void ExportLineStyleExt(ISchDataSerializer argSerializer, LineStyle argLineStyle)
            => argSerializer.Export_ASCIIOnlyByte((byte)argLineStyle, "LineStyleExt");

        /// <summary>
        /// The ref argument is both input and output: the caller's current style is the floor, and
        /// the stored value replaces it only if it is numerically greater.
        /// </summary>
        private void ImportLineStyleExt(ISchDataSerializer argSerializer, ref LineStyle argLineStyle)
        {
            // Starts at 0, so an absent key can never exceed the current style and leaves it
            // unchanged.
            byte tempLineStyleExt = 0;
            argSerializer.Import_ASCIIOnlyByte(ref tempLineStyleExt, "LineStyleExt");
            // For example, with a current style of byte value 1, a stored 2 gives style 2, while a
            // stored 0 or 1 keeps style 1.
            if (tempLineStyleExt > (byte)argLineStyle)
                argLineStyle = (LineStyle)tempLineStyleExt;
        }
    }
}
