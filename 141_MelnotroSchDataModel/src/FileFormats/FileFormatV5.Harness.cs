/*
 * Writes harness schematic objects to an ISchDataSerializer and reads them back: layout connection
 * points, bundles, logical signals, pins, wire labels, wire data, splice data, shields, twists and
 * no-connects. Each Export/Import pair first checks the object's interface and silently does
 * nothing on a mismatch. It then hands the inherited fields to a shared base routine (graphical
 * object, wire, line, pin, net label, data object, library connectivity or bundle sub-line data)
 * before handling its own fields under fixed string keys. Import seeds a local with a default,
 * passes it by ref, and assigns the result to the object. So an export key and its import key must
 * stay spelled identically.
 */
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using RT_Workspace;
using rt_basic;
using Schematic = Rt_Schematic;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5
    {
        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessLayoutConnectionPoint(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Pattern-matching guard: any object that is not a layout connection point is skipped
            // and nothing is written for it.
            if (!(objectInstance is ISchDataHarnessLayoutConnectionPoint harnessLayoutConnectionPoint))
            {
                return;
            }

            // The inherited graphical fields go out first; ImportHarnessLayoutConnectionPoint
            // reads them back with ImportGraphicalObject before its own fields.
            ExportGraphicalObject(serializer, harnessLayoutConnectionPoint);
            serializer.Export_HarnessLayoutConnectionPointStyle(harnessLayoutConnectionPoint.Style, "Style");
            // The connected bundle ids are written as a list described by a count key and a
            // per-item key; the import passes the same two key names to
            // ImportConnectedObjectsUniqueIds.
            ExportConnectedObjectsUniqueIds(harnessLayoutConnectionPoint.ConnectedBundlesUniqueIds, serializer, "ConnectedBundlesUniqueIdsCount", "ConnectedBundleUniqueId");
            // Location is written as two separate coordinate entries, so the import rebuilds it
            // from the "Location.X" and "Location.Y" keys.
            serializer.Export_Coord(harnessLayoutConnectionPoint.GetLocation().X, "Location.X");
            serializer.Export_Coord(harnessLayoutConnectionPoint.GetLocation().Y, "Location.Y");
            serializer.Export_RotationBy90(harnessLayoutConnectionPoint.GetOrientation(), "Orientation");
            serializer.Export_Color(harnessLayoutConnectionPoint.GetColor(), "Color");
            serializer.Export_Color(harnessLayoutConnectionPoint.GetAreaColor(), "AreaColor");
            serializer.Export_Color(harnessLayoutConnectionPoint.BorderColor, "BorderColor");
            // The font id is written only when it is non-zero, so a zero font id leaves no
            // "FontID" entry; the import turns a failed read back into 0.
            if (harnessLayoutConnectionPoint.GetFontID() != 0)
            {
                serializer.Export_FontID(harnessLayoutConnectionPoint.GetFontID(), "FontID");
            }

            // Text and unique id use dynamic-string entries; the import supplies "CNT" and an
            // empty string as the starting values for these two keys.
            serializer.Export_DynamicString(harnessLayoutConnectionPoint.GetText(), "Text");
            serializer.Export_DynamicString(harnessLayoutConnectionPoint.GetUniqueId(), "UniqueID");
            // Both flags are written unconditionally, so a file from this export always carries a
            // value that overrides the import defaults of true.
            serializer.Export_Boolean(harnessLayoutConnectionPoint.ShowName, "ShowName");
            serializer.Export_Boolean(harnessLayoutConnectionPoint.DesignatorLocked, "DesignatorLocked");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessLayoutConnectionPoint(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // The same type guard as the export, so only layout connection points are filled from
            // the serializer.
            if (!(objectInstance is ISchDataHarnessLayoutConnectionPoint harnessLayoutConnectionPoint))
            {
                return;
            }

            // Inherited graphical fields must be read first to pair with ExportGraphicalObject at
            // the top of the export.
            ImportGraphicalObject(serializer, harnessLayoutConnectionPoint);
            // Starts from the style enum's default value, which is what gets assigned if
            // Import_HarnessLayoutConnectionPointStyle leaves the ref argument unchanged.
            Rt_Schematic.THarnessLayoutConnectionPointStyle Style = default;
            serializer.Import_HarnessLayoutConnectionPointStyle(ref Style, "Style");
            harnessLayoutConnectionPoint.Style = Style;
            // The returned collection replaces the object's bundle id list outright; nothing is
            // merged with ids already present.
            harnessLayoutConnectionPoint.ConnectedBundlesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedBundlesUniqueIdsCount", "ConnectedBundleUniqueId");
            // Both coordinates start at 0, so a coordinate the serializer does not fill places the
            // point on that axis at 0.
            TLocation location = new TLocation();
            location.X = 0;
            location.Y = 0;
            serializer.Import_Coord(ref location.X, "Location.X");
            serializer.Import_Coord(ref location.Y, "Location.Y");
            harnessLayoutConnectionPoint.SetLocation(location);
            // Orientation defaults to eRotate0 before the read.
            Rt_Schematic.TRotationBy90 Orientation = Rt_Schematic.TRotationBy90.eRotate0;
            serializer.Import_RotationBy90(ref Orientation, "Orientation");
            harnessLayoutConnectionPoint.SetOrientation(Orientation);
            // One Color local is reused for the three color entries.
            uint Color = 0U;
            serializer.Import_Color(ref Color, "Color");
            harnessLayoutConnectionPoint.SetColor(Color);
            // Reset to 0 so a missing "AreaColor" does not inherit the value just read for
            // "Color"; the same reset happens before "BorderColor".
            Color = 0U;
            serializer.Import_Color(ref Color, "AreaColor");
            harnessLayoutConnectionPoint.SetAreaColor(Color);
            Color = 0U;
            serializer.Import_Color(ref Color, "BorderColor");
            harnessLayoutConnectionPoint.BorderColor = Color;
            // Import_FontID reports success as a bool; on false the id is forced to 0, matching
            // the export, which skips the entry when the id is 0.
            int FontID = 0;
            if (!serializer.Import_FontID(ref FontID, "FontID"))
            {
                FontID = 0;
            }

            harnessLayoutConnectionPoint.SetFontID(FontID);
            // "CNT" is the text kept when the serializer does not overwrite the local.
            var Text = "CNT";
            serializer.Import_DynamicString(ref Text, "Text");
            harnessLayoutConnectionPoint.SetText(Text);
            var UniqueID = string.Empty;
            serializer.Import_DynamicString(ref UniqueID, "UniqueID");
            harnessLayoutConnectionPoint.SetUniqueId(UniqueID);
            // Both flags default to true here, unlike the bundle and shield imports, which default
            // DesignatorLocked to false.
            var ShowName = true;
            serializer.Import_Boolean(ref ShowName, "ShowName");
            harnessLayoutConnectionPoint.ShowName = ShowName;
            var DesignatorLocked = true;
            serializer.Import_Boolean(ref DesignatorLocked, "DesignatorLocked");
            harnessLayoutConnectionPoint.DesignatorLocked = DesignatorLocked;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessBundle(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Objects that are not harness bundles are ignored.
            if (!(objectInstance is ISchDataHarnessBundle bundle))
            {
                return;
            }

            // A bundle is written as a wire first, and ImportWire mirrors this, so the wire fields
            // precede the bundle-specific entries.
            ExportWire(serializer, bundle);
            // The length is written twice: once as a coordinate under "Length", after conversion
            // by GetBackwardCompatibleLengthValue, and once at full width as a long under
            // "LengthLong".
            var backwardCompatibleLengthValue = GetBackwardCompatibleLengthValue(bundle.Length);
            serializer.Export_Coord(backwardCompatibleLengthValue, "Length");
            serializer.Export_Boolean(bundle.IsLengthSetManually, "IsLengthSetManually");
            serializer.Export_Boolean(bundle.ShowBreakSymbol, "ShowBreakSymbol");
            // The long copy is what the import prefers whenever it is non-zero.
            serializer.Export_Long(bundle.Length, "LengthLong");
            serializer.Export_Long(bundle.DrawnLength, "DrawnLength");
            // The two bundle ends are stored by the unique ids of the connection points they
            // attach to, as dynamic strings.
            serializer.Export_DynamicString(bundle.EndVertex1ConnectedConnectionPointUniqueId, "EndVertex1ConnectedObjectUniqueID");
            serializer.Export_DynamicString(bundle.EndVertex2ConnectedConnectionPointUniqueId, "EndVertex2ConnectedObjectUniqueID");
            serializer.Export_Boolean(bundle.DesignatorLocked, "DesignatorLocked");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessBundle(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard; non-bundles are left untouched.
            if (!(objectInstance is ISchDataHarnessBundle bundle))
            {
                return;
            }

            // Wire fields come first, paired with ExportWire.
            ImportWire(serializer, bundle);
            // Booleans default to false before reading, so an unfilled entry leaves the flag off.
            var IsLengthSetManually = false;
            serializer.Import_Boolean(ref IsLengthSetManually, "IsLengthSetManually");
            bundle.IsLengthSetManually = IsLengthSetManually;
            var ShowBreakSymbol = false;
            serializer.Import_Boolean(ref ShowBreakSymbol, "ShowBreakSymbol");
            bundle.ShowBreakSymbol = ShowBreakSymbol;
            // The coordinate-sized "Length" is read into an int and assigned to both Length and
            // OldLengthValue.
            int lengthValue = 0;
            serializer.Import_Coord(ref lengthValue, "Length");
            bundle.Length = lengthValue;
            bundle.OldLengthValue = lengthValue;
            // If "LengthLong" holds a non-zero value it replaces Length, while OldLengthValue
            // keeps the int from "Length". For example, Length 1200 and LengthLong 5000000000 give
            // Length 5000000000 and OldLengthValue 1200; a LengthLong of 0 keeps Length at 1200.
            long LengthLong = 0;
            serializer.Import_Long(ref LengthLong, "LengthLong");
            if (LengthLong != 0)
            {
               bundle.Length = LengthLong;
            }

            // DrawnLength is read straight into the property, with no fallback to another key.
            long DrawnLength = 0;
            serializer.Import_Long(ref DrawnLength, "DrawnLength");
            bundle.DrawnLength = DrawnLength;
            // End-vertex ids default to empty strings, so an unfilled entry leaves that end with
            // an empty id.
            var EndVertex1ConnectedObjectUniqueID = string.Empty;
            serializer.Import_DynamicString(ref EndVertex1ConnectedObjectUniqueID, "EndVertex1ConnectedObjectUniqueID");
            bundle.EndVertex1ConnectedConnectionPointUniqueId = EndVertex1ConnectedObjectUniqueID;
            var EndVertex2ConnectedObjectUniqueID = string.Empty;
            serializer.Import_DynamicString(ref EndVertex2ConnectedObjectUniqueID, "EndVertex2ConnectedObjectUniqueID");
            bundle.EndVertex2ConnectedConnectionPointUniqueId = EndVertex2ConnectedObjectUniqueID;
            // DesignatorLocked defaults to false for bundles.
            var DesignatorLocked = false;
            serializer.Import_Boolean(ref DesignatorLocked, "DesignatorLocked");
            bundle.DesignatorLocked = DesignatorLocked;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessLogicalSignal(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only logical signals are handled; other objects produce no output.
            if (!(objectInstance is ISchDataHarnessLogicalSignal bundle))
                return;
            // A logical signal is written as a line first; the import calls ImportLine to match.
            ExportLine(serializer, bundle);

            // Each end of the signal is stored as a component and pin pair of dynamic strings,
            // under keys prefixed with "HarnessLogicalSignal".
            serializer.Export_DynamicString(bundle.Connection1Comp, "HarnessLogicalSignalConnection1Comp" );
            serializer.Export_DynamicString(bundle.Connection1Pin, "HarnessLogicalSignalConnection1Pin" );
            serializer.Export_DynamicString(bundle.Connection2Comp, "HarnessLogicalSignalConnection2Comp" );
            serializer.Export_DynamicString(bundle.Connection2Pin, "HarnessLogicalSignalConnection2Pin" );
            // Name and SystemDesignUniqueId follow the two connection ends, using unprefixed keys.
            serializer.Export_DynamicString(bundle.Name, "Name" );
            serializer.Export_DynamicString(bundle.SystemDesignUniqueId, "SystemDesignUniqueId" );
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessLogicalSignal(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            if (!(objectInstance is ISchDataHarnessLogicalSignal bundle))
                return;

            // Line fields first, mirroring ExportLine.
            ImportLine(serializer, bundle);
            // Every string field starts as an empty string before its read, so an unfilled key
            // yields "" rather than null.
            var HarnessLogicalSignalConnection1Comp = string.Empty;
            serializer.Import_DynamicString(ref HarnessLogicalSignalConnection1Comp, "HarnessLogicalSignalConnection1Comp" );
            bundle.Connection1Comp = HarnessLogicalSignalConnection1Comp;
            var HarnessLogicalSignalConnection1Pin = string.Empty;
            serializer.Import_DynamicString(ref HarnessLogicalSignalConnection1Pin, "HarnessLogicalSignalConnection1Pin" );
            bundle.Connection1Pin = HarnessLogicalSignalConnection1Pin;
            var HarnessLogicalSignalConnection2Comp = string.Empty;
            serializer.Import_DynamicString(ref HarnessLogicalSignalConnection2Comp, "HarnessLogicalSignalConnection2Comp" );
            bundle.Connection2Comp = HarnessLogicalSignalConnection2Comp;
            var HarnessLogicalSignalConnection2Pin = string.Empty;
            serializer.Import_DynamicString(ref HarnessLogicalSignalConnection2Pin, "HarnessLogicalSignalConnection2Pin" );
            bundle.Connection2Pin = HarnessLogicalSignalConnection2Pin;
            var Name = string.Empty;
            serializer.Import_DynamicString(ref Name, "Name" );
            bundle.Name = Name;
            var SystemDesignUniqueId = string.Empty;
            serializer.Import_DynamicString(ref SystemDesignUniqueId, "SystemDesignUniqueId" );
            bundle.SystemDesignUniqueId = SystemDesignUniqueId;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessPin(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Non-harness-pin objects are skipped.
            if (!(objectInstance is ISchDataHarnessPin harnessPin))
            {
                return;
            }

            // The ordinary pin fields come first, then the list of connected wire ids and the
            // wiring-diagram origin id.
            ExportPin(serializer, harnessPin);
            ExportConnectedObjectsUniqueIds(harnessPin.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            // The origin id is read from the harness pin interface on export.
            serializer.Export_DynamicString(harnessPin.WiringDiagramOriginUniqueId, "WiringDiagramOriginUniqueId");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessPin(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Same type guard as the export.
            if (!(objectInstance is ISchDataHarnessPin harnessPin))
            {
                return;
            }

            // Pin fields come first, paired with ExportPin.
            ImportPin(serializer, harnessPin);
            // The imported wire id collection replaces whatever list the pin held.
            harnessPin.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            var WiringDiagramOriginUniqueId = string.Empty;
            // On import the origin id is assigned through the pin's ISchDataContainer interface on
            // the next line.
            serializer.Import_DynamicString(ref WiringDiagramOriginUniqueId, "WiringDiagramOriginUniqueId");
            (harnessPin as ISchDataContainer).WiringDiagramOriginUniqueId = WiringDiagramOriginUniqueId;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessWireLabel(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only harness wire labels are written.
            if (!(objectInstance is ISchDataHarnessWireLabel harnessWireLabel))
            {
                return;
            }

            // A wire label is written as a net label followed by one extra entry.
            ExportNetLabel(serializer, harnessWireLabel);
            // The wire id is stored under the key "ConnectedObjectUniqueId", not a key named after
            // the property, and the import reads it from that key.
            serializer.Export_DynamicString(harnessWireLabel.ConnectedWireUniqueId, "ConnectedObjectUniqueId");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessWireLabel(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard; other objects are left as they are.
            if (!(objectInstance is ISchDataHarnessWireLabel wireLabel))
            {
                return;
            }

            // Net label fields are read first, mirroring ExportNetLabel.
            ImportNetLabel(serializer, wireLabel);
            var ConnectedObjectUniqueId = string.Empty;
            // An unfilled entry leaves the label with an empty wire id.
            serializer.Import_DynamicString(ref ConnectedObjectUniqueId, "ConnectedObjectUniqueId");
            wireLabel.ConnectedWireUniqueId = ConnectedObjectUniqueId;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessWireData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only harness wire data objects are written.
            if (!(objectInstance is ISchDataHarnessWireData wireData))
            {
                return;
            }

            // Bundle sub-line data forms the base section and is mirrored by
            // ImportHarnessBundleSubLineData.
            ExportHarnessBundleSubLineData(serializer, wireData);
            serializer.Export_DynamicString(wireData.Name, "Name");
            serializer.Export_DynamicString(wireData.Comment, "Comment");
            serializer.Export_DynamicString(wireData.Description, "Description");
            // Color is a uint entry; the import starts from 0U.
            serializer.Export_Color(wireData.Color, "Color");
            serializer.Export_DynamicString(wireData.EndVertex1ConnectedObjectUniqueId, "EndVertex1ConnectedObjectUniqueID");
            serializer.Export_DynamicString(wireData.EndVertex2ConnectedObjectUniqueId, "EndVertex2ConnectedObjectUniqueID");
            // Four id lists (shields, twists, cables, inline splices) follow one another, each
            // under its own count and item key pair, and the import reads them with the same
            // pairs.
            ExportConnectedObjectsUniqueIds(wireData.ConnectedShieldsUniqueIds, serializer, "ConnectedShieldsUniqueIdsCount", "ConnectedShieldUniqueId");
            ExportConnectedObjectsUniqueIds(wireData.ConnectedTwistsUniqueIds, serializer, "ConnectedTwistsUniqueIdsCount", "ConnectedTwistUniqueId");
            ExportConnectedObjectsUniqueIds(wireData.ConnectedCablesUniqueIds, serializer, "ConnectedCablesUniqueIdsCount", "ConnectedCableUniqueId");
            ExportConnectedObjectsUniqueIds(wireData.ConnectedInlineSplicesUniqueIds, serializer, "ConnectedInlineSplicesUniqueIdsCount", "ConnectedInlineSpliceUniqueId");
            // The unique id and the GUID, design item and library fields are all dynamic strings.
            serializer.Export_DynamicString(wireData.GetUniqueId(), "UniqueID");
            serializer.Export_DynamicString(wireData.VaultGUID, "VaultGUID");
            serializer.Export_DynamicString(wireData.ItemGUID, "ItemGUID");
            serializer.Export_DynamicString(wireData.RevisionGUID, "RevisionGUID");
            serializer.Export_DynamicString(wireData.DesignItemId, "DesignItemId");
            serializer.Export_DynamicString(wireData.SourceLibraryName, "SourceLibraryName");
            // The component kind enum is narrowed to a single byte; the import casts that byte
            // back to TComponentKind, so only its numeric value round-trips.
            serializer.Export_Byte((byte) wireData.GetComponentKind(), "ComponentKind");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessWireData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard for wire data.
            if (!(objectInstance is ISchDataHarnessWireData wireData))
            {
                return;
            }

            // Base sub-line data is read before any wire-specific field.
            ImportHarnessBundleSubLineData(serializer, wireData);
            string Name = string.Empty;
            serializer.Import_DynamicString(ref Name, "Name");
            wireData.Name = Name;
            string Comment = string.Empty;
            serializer.Import_DynamicString(ref Comment, "Comment");
            wireData.Comment = Comment;
            string Description = string.Empty;
            serializer.Import_DynamicString(ref Description, "Description");
            wireData.Description = Description;
            // Color defaults to 0U before reading.
            uint Color = 0U;
            serializer.Import_Color(ref Color, "Color");
            wireData.Color = Color;
            string EndVertex1ConnectedObjectUniqueID = string.Empty;
            serializer.Import_DynamicString(ref EndVertex1ConnectedObjectUniqueID, "EndVertex1ConnectedObjectUniqueID");
            wireData.EndVertex1ConnectedObjectUniqueId = EndVertex1ConnectedObjectUniqueID;
            string EndVertex2ConnectedObjectUniqueID = string.Empty;
            serializer.Import_DynamicString(ref EndVertex2ConnectedObjectUniqueID, "EndVertex2ConnectedObjectUniqueID");
            wireData.EndVertex2ConnectedObjectUniqueId = EndVertex2ConnectedObjectUniqueID;
            // Each returned list replaces the corresponding property on the wire data.
            wireData.ConnectedShieldsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedShieldsUniqueIdsCount", "ConnectedShieldUniqueId");
            wireData.ConnectedTwistsUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedTwistsUniqueIdsCount", "ConnectedTwistUniqueId");
            wireData.ConnectedCablesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedCablesUniqueIdsCount", "ConnectedCableUniqueId");
            wireData.ConnectedInlineSplicesUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedInlineSplicesUniqueIdsCount", "ConnectedInlineSpliceUniqueId");
            // The unique id is applied through SetUniqueId, not a property setter.
            string UniqueID = string.Empty;
            serializer.Import_DynamicString(ref UniqueID, "UniqueID");
            wireData.SetUniqueId(UniqueID);
            string VaultGUID = string.Empty;
            serializer.Import_DynamicString(ref VaultGUID, "VaultGUID");
            wireData.VaultGUID = VaultGUID;
            string ItemGUID = string.Empty;
            serializer.Import_DynamicString(ref ItemGUID, "ItemGUID");
            wireData.ItemGUID = ItemGUID;
            string RevisionGUID = string.Empty;
            serializer.Import_DynamicString(ref RevisionGUID, "RevisionGUID");
            wireData.RevisionGUID = RevisionGUID;
            string DesignItemId = string.Empty;
            serializer.Import_DynamicString(ref DesignItemId, "DesignItemId");
            wireData.DesignItemId = DesignItemId;
            string SourceLibraryName = string.Empty;
            serializer.Import_DynamicString(ref SourceLibraryName, "SourceLibraryName");
            wireData.SourceLibraryName = SourceLibraryName;
            // ComponentKind starts at byte 0, so an unfilled entry gives the TComponentKind value
            // whose number is 0.
            byte ComponentKind = 0;
            serializer.Import_Byte(ref ComponentKind, "ComponentKind");
            wireData.SetComponentKind((TComponentKind)ComponentKind);
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessSpliceData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only splice data objects are written.
            if (!(objectInstance is ISchDataHarnessSpliceData wireSpliceData))
            {
                return;
            }

            // The generic data-object fields come first, then the designator, wire id list, inline
            // wire id, unique id and style.
            ExportDataObject(serializer, wireSpliceData);
            serializer.Export_DynamicString(wireSpliceData.Designator, "Designator");
            ExportConnectedObjectsUniqueIds(wireSpliceData.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            // The inline wire id is stored under the generic "ConnectedObjectUniqueId" key, the
            // same key the wire label uses.
            serializer.Export_DynamicString(wireSpliceData.ConnectedInlineWireUniqueId, "ConnectedObjectUniqueId");
            serializer.Export_DynamicString(wireSpliceData.GetUniqueId(), "UniqueID");
            // The splice style goes last, through the serializer's dedicated style writer.
            serializer.Export_HarnessSpliceStyle(wireSpliceData.Style, "Style");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessSpliceData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard for splice data.
            if (!(objectInstance is ISchDataHarnessSpliceData wireSpliceData))
            {
                return;
            }

            // Generic data-object fields first, paired with ExportDataObject.
            ImportDataObject(serializer, wireSpliceData);
            var WireSpliceData_Designator = string.Empty;
            serializer.Import_DynamicString(ref WireSpliceData_Designator, "Designator");
            wireSpliceData.Designator = WireSpliceData_Designator;
            // The connected wire id list is fully replaced by what the serializer returns.
            wireSpliceData.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            var ConnectedObjectUniqueId = string.Empty;
            serializer.Import_DynamicString(ref ConnectedObjectUniqueId, "ConnectedObjectUniqueId");
            // Reads back the inline wire id written under "ConnectedObjectUniqueId".
            wireSpliceData.ConnectedInlineWireUniqueId = ConnectedObjectUniqueId;
            var UniqueId = string.Empty;
            serializer.Import_DynamicString(ref UniqueId, "UniqueID");
            wireSpliceData.SetUniqueId(UniqueId);
            // Style starts from the enum default before reading.
            Rt_Schematic.THarnessSpliceStyle Style = default;
            serializer.Import_HarnessSpliceStyle(ref Style, "Style");
            wireSpliceData.Style = Style;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessShield(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only shields are written.
            if (!(objectInstance is ISchDataHarnessShield harnessShield))
            {
                return;
            }

            // Library connectivity fields come first and are mirrored by
            // ImportHarnessLibraryConnectivity.
            ExportHarnessLibraryConnectivity(serializer, harnessShield);
            serializer.Export_HarnessShieldStyle(harnessShield.Style, "Style");
            // The Orientation property is stored under the key "Rotation", unlike connection
            // points and no-connects, which use "Orientation".
            serializer.Export_RotationBy90(harnessShield.Orientation, "Rotation");
            // Two separate id lists are written, for wires and for pin wires, each with its own
            // count and item keys.
            ExportConnectedObjectsUniqueIds(harnessShield.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            ExportConnectedObjectsUniqueIds(harnessShield.ConnectedPinWiresUniqueIds, serializer, "ConnectedPinWiresUniqueIdsCount", "ConnectedPinWireUniqueId");
            serializer.Export_Boolean(harnessShield.DesignatorLocked, "DesignatorLocked");
            serializer.Export_DynamicString(harnessShield.Comment, "Comment");
            // Component kind is written as one byte, as for wire data.
            serializer.Export_Byte((byte) harnessShield.GetComponentKind(), "ComponentKind");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessShield(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard for shields.
            if (!(objectInstance is ISchDataHarnessShield harnessShield))
            {
                return;
            }

            // Library connectivity is read first to line up with the export.
            ImportHarnessLibraryConnectivity(serializer, harnessShield);
            // Style defaults to the enum default and orientation to eRotate0 before their reads.
            Rt_Schematic.THarnessShieldStyle style = default;
            serializer.Import_HarnessShieldStyle(ref style, "Style");
            harnessShield.Style = style;
            Rt_Schematic.TRotationBy90 Orientation = Rt_Schematic.TRotationBy90.eRotate0;
            serializer.Import_RotationBy90(ref Orientation, "Rotation");
            harnessShield.Orientation = Orientation;
            // Both id lists replace the shield's current lists.
            harnessShield.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            harnessShield.ConnectedPinWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedPinWiresUniqueIdsCount", "ConnectedPinWireUniqueId");
            var DesignatorLocked = false;
            serializer.Import_Boolean(ref DesignatorLocked, "DesignatorLocked");
            harnessShield.DesignatorLocked = DesignatorLocked;
            var Comment = string.Empty;
            serializer.Import_DynamicString(ref Comment, "Comment");
            harnessShield.Comment = Comment;
            // The byte read here is cast straight to TComponentKind.
            byte ComponentKind = 0;
            serializer.Import_Byte(ref ComponentKind, "ComponentKind");
            harnessShield.SetComponentKind((TComponentKind)ComponentKind);
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessTwist(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only twists are written.
            if (!(objectInstance is ISchDataHarnessTwist harnessTwist))
            {
                return;
            }

            // Library connectivity first, then rotation, wire ids and the lock flag.
            ExportHarnessLibraryConnectivity(serializer, harnessTwist);
            // Like the shield, the twist stores Orientation under "Rotation".
            serializer.Export_RotationBy90(harnessTwist.Orientation, "Rotation");
            // The wire id list uses the same count and item keys as shields, pins and no-connects.
            ExportConnectedObjectsUniqueIds(harnessTwist.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            serializer.Export_Boolean(harnessTwist.DesignatorLocked, "DesignatorLocked");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessTwist(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard for twists.
            if (!(objectInstance is ISchDataHarnessTwist harnessTwist))
            {
                return;
            }

            // Library connectivity is read first, mirroring the export.
            ImportHarnessLibraryConnectivity(serializer, harnessTwist);
            // Orientation starts at eRotate0.
            Rt_Schematic.TRotationBy90 Orientation = Rt_Schematic.TRotationBy90.eRotate0;
            serializer.Import_RotationBy90(ref Orientation, "Rotation");
            harnessTwist.Orientation = Orientation;
            // The connected wire ids replace the twist's existing list.
            harnessTwist.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            // DesignatorLocked defaults to false.
            var DesignatorLocked = false;
            serializer.Import_Boolean(ref DesignatorLocked, "DesignatorLocked");
            harnessTwist.DesignatorLocked = DesignatorLocked;
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessNoConnect(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only harness no-connects are written.
            if (!(objectInstance is ISchDataHarnessNoConnect noConnect))
            {
                return;
            }

            // Graphical fields first, then style, the ShowName flag, wire ids, location,
            // orientation, color, optional font, text and unique id.
            ExportGraphicalObject(serializer, noConnect);
            // The style is written with the NoERC symbol writer, and the import reads it back as a
            // TNoERCSymbol.
            serializer.Export_NoERCSymbol(noConnect.Style, "Style");
            serializer.Export_Boolean(noConnect.ShowName, "ShowName");
            // Unlike connection points, ShowName is written before the id list and location.
            ExportConnectedObjectsUniqueIds(noConnect.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            // Location is split into two coordinate entries.
            serializer.Export_Coord(noConnect.GetLocation().X, "Location.X");
            serializer.Export_Coord(noConnect.GetLocation().Y, "Location.Y");
            serializer.Export_RotationBy90(noConnect.GetOrientation(), "Orientation");
            serializer.Export_Color(noConnect.GetColor(), "Color");
            // As with connection points, a zero font id is not written at all.
            if (noConnect.GetFontID() != 0)
            {
                serializer.Export_FontID(noConnect.GetFontID(), "FontID");
            }

            // Text and unique id close the entry; the import defaults the text to "Nc1".
            serializer.Export_DynamicString(noConnect.GetText(), "Text");
            serializer.Export_DynamicString(noConnect.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        ///     Imports the <paramref name="objectInstance" /> from <paramref name="serializer" />
        /// </summary>
        protected override void ImportHarnessNoConnect(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Type guard for no-connects.
            if (!(objectInstance is ISchDataHarnessNoConnect noConnect))
            {
                return;
            }

            // Graphical fields first, mirroring ExportGraphicalObject.
            ImportGraphicalObject(serializer, noConnect);
            // Style starts from the TNoERCSymbol default.
            Rt_Schematic.TNoERCSymbol style = default;
            serializer.Import_NoERCSymbol(ref style, "Style");
            noConnect.Style = style;
            // ShowName defaults to true.
            var ShowName = true;
            serializer.Import_Boolean(ref ShowName, "ShowName");
            noConnect.ShowName = ShowName;
            // The returned wire id list replaces the no-connect's list.
            noConnect.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            // Coordinates start at 0 and are then filled from their two keys.
            TLocation location = new TLocation();
            location.X = 0;
            location.Y = 0;
            serializer.Import_Coord(ref location.X, "Location.X");
            serializer.Import_Coord(ref location.Y, "Location.Y");
            noConnect.SetLocation(location);
            Rt_Schematic.TRotationBy90 Orientation = Rt_Schematic.TRotationBy90.eRotate0;
            serializer.Import_RotationBy90(ref Orientation, "Orientation");
            noConnect.SetOrientation(Orientation);
            // Only one color is stored for a no-connect, so no reset between colors is needed.
            uint Color = 0U;
            serializer.Import_Color(ref Color, "Color");
            noConnect.SetColor(Color);
            // A failed FontID read forces 0, matching the export's skip of zero ids.
            int FontID = 0;
            if (!serializer.Import_FontID(ref FontID, "FontID"))
            {
                FontID = 0;
            }

            noConnect.SetFontID(FontID);

            // "Nc1" is the text kept if the serializer does not overwrite the local.
            var Text = "Nc1";
            serializer.Import_DynamicString(ref Text, "Text");
            noConnect.SetText(Text);
            // The unique id defaults to an empty string and is applied through SetUniqueId.
            var UniqueID = string.Empty;
            serializer.Import_DynamicString(ref UniqueID, "UniqueID");
            noConnect.SetUniqueId(UniqueID);
        }

        /// <summary>
        ///     Exports the <paramref name="objectInstance" /> into <paramref name="serializer" />
        /// </summary>
        protected override void ExportHarnessNoConnectData(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Only no-connect data objects are written.
            if (!(objectInstance is ISchDataHarnessNoConnectData dataNoConnect))
            {
                return;
            }

            // Generic data-object fields come first, as for splice data.
            ExportDataObject(serializer, dataNoConnect);
            // The designator goes out as a dynamic string.
            serializer.Export_DynamicString(dataNoConnect.Designator, "Designator");
            // The connected wire ids use the same count and item keys as the other wire-connected
            // objects.
            ExportConnectedObjectsUniqueIds(dataNoConnect.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount", "ConnectedWireUniqueId");
            // The unique id is written last.
            serializer.Export_DynamicString(dataNoConnect.GetUniqueId(), "UniqueID");
        }
    }
}
