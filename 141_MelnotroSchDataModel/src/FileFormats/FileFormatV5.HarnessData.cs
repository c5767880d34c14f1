/*
 * Writes and reads the version-5 file form of harness-related schematic objects through an
 * ISchDataSerializer, including no-connect markers, shields, twists, cables, cable data, line
 * views, layout coverings, wire breaks and object definitions. Each override casts the incoming
 * ISchDataObject to its own interface and returns without touching the stream when the cast fails.
 * It then hands the shared base fields to a common helper such as ExportDataObject,
 * ExportRectangle, ExportGraphicalObject or ExportHarnessBundleSubLineData before handling its own
 * keyed values. Most export and import methods come in pairs that pass the same key names, so
 * renaming a key on one side means renaming it on the other. Library and table usage flags are
 * stored negated, enum kinds are stored as single bytes, and the layout covering hands the end of
 * its record to the object's own ExportToFile and ImportFromFile.
 */
using System.Collections.Generic;
using Melnotro.Sch.BaseFormatLayer;
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using Melnotro.Sch.DataModel.Import.Image;
using Melnotro.Sch.DataModel.Import.NetLabel;
using Melnotro.Sch.Interfaces.Database;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Basic;
using Newtonsoft.Json;
using NLog;
using RT_Harness;
using RT_SchDataModel;
using RT_Sheet;
using RT_Workspace;
using RTL_TXML;
using Rt_Schematic;
using rt_basic;
using sch_rsrc;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        #region Objects

        #region ISchDataHarnessNoConnectData

        /// <summary>
        /// Imports the NoConnectData data from the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessNoConnectData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // The as-cast gives null for an object of any other kind. The early return then reads
            // nothing, so neither the stream nor the object is changed.
            var objectData = objectInstance as ISchDataHarnessNoConnectData;
            if (objectData == null)
                return;

            // Base data-object fields are read before the harness-specific ones, through the same
            // helper the other harness types use.
            ImportDataObject(serializer, objectData);

            // strTmp starts empty, so if the serializer leaves the ref argument unchanged,
            // Designator becomes an empty string instead of an arbitrary value.
            string strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Designator");
            objectData.Designator = strTmp;

            // ImportConnectedObjectsUniqueIds reads a count under the first key and the individual
            // ids under the second. It returns a collection that replaces whatever wire id list
            // the object held before.
            objectData.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            // The temporary is reset before every key. Without this, if the serializer left it
            // unchanged, the previous field's text could be copied into UniqueID.
            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "UniqueID");
            // The identifier is set through SetUniqueId, not a property. This mirrors the
            // GetUniqueId call that the export methods use for the UniqueID key.
            objectData.SetUniqueId(strTmp);
        }
        #endregion

        #region ISchDataHarnessShieldData

        /// <summary>
        /// Exports the HarnessShieldData data to the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportHarnessShieldData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // An object that is not a shield is skipped silently, and the caller gets no sign that
            // nothing was written.
            var harnessData = objectInstance as ISchDataHarnessShieldData;

            if (harnessData == null)
                return;

            // Base data-object fields are written first, matching the ImportDataObject call at the
            // start of ImportHarnessShieldData.
            ExportDataObject(serializer, harnessData);

            serializer.Export_DynamicString(harnessData.Designator, "Designator");

            // A shield carries two separate id lists, connected wires and connected pin wires.
            // Each has its own count key and per-item key, and ImportHarnessShieldData reads both
            // back with the same key pairs.
            ExportConnectedObjectsUniqueIds(harnessData.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            ExportConnectedObjectsUniqueIds(harnessData.ConnectedPinWiresUniqueIds, serializer, "ConnectedPinWiresUniqueIdsCount",
                "ConnectedPinWireUniqueId");

            // UniqueID comes from GetUniqueId, and the import side restores it through
            // SetUniqueId.
            serializer.Export_DynamicString(harnessData.GetUniqueId(), "UniqueID");
            // Style goes through a serializer routine dedicated to THarnessShieldStyle. The import
            // reads it back with Import_HarnessShieldStyle under the same key.
            serializer.Export_HarnessShieldStyle(harnessData.Style, "Style");
            serializer.Export_DynamicString(harnessData.Comment, "Comment");
            // These library identity strings (vault, item, revision, design item, source library)
            // also appear on cable data, wire breaks and object definitions, each time under the
            // same key names.
            serializer.Export_DynamicString(harnessData.VaultGUID, "VaultGUID");
            serializer.Export_DynamicString(harnessData.ItemGUID, "ItemGUID");
            serializer.Export_DynamicString(harnessData.RevisionGUID, "RevisionGUID");
            serializer.Export_DynamicString(harnessData.DesignItemId, "DesignItemId");
            serializer.Export_DynamicString(harnessData.SourceLibraryName, "SourceLibraryName");
            // The component kind is narrowed to a byte, and the import casts that byte back to
            // TComponentKind. The value therefore round-trips only for kinds whose numeric value
            // fits in 0 to 255.
            serializer.Export_Byte((byte)harnessData.GetComponentKind(), "ComponentKind");
        }

        /// <summary>
        /// Imports the HarnessShieldData data from the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessShieldData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            var objectData = objectInstance as ISchDataHarnessShieldData;
            if (objectData == null)
                return;

            // The base object is read first, as it is for every other data-object-based harness
            // type in this class.
            ImportDataObject(serializer, objectData);

            string strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Designator");
            objectData.Designator = strTmp;

            // Each string property uses its own reset, read and assign steps. A new field needs
            // both an Import_DynamicString here and an Export_DynamicString under the same key in
            // ExportHarnessShieldData.
            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Comment");
            objectData.Comment = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "VaultGUID");
            objectData.VaultGUID = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "ItemGUID");
            objectData.ItemGUID = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "RevisionGUID");
            objectData.RevisionGUID = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "DesignItemId");
            objectData.DesignItemId = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "SourceLibraryName");
            objectData.SourceLibraryName = strTmp;

            // The two id lists are read with the same count and item keys that
            // ExportHarnessShieldData writes.
            objectData.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            objectData.ConnectedPinWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedPinWiresUniqueIdsCount",
                "ConnectedPinWireUniqueId");

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "UniqueID");
            objectData.SetUniqueId(strTmp);

            // default(THarnessShieldStyle) is the enum's zero value, and the object receives it if
            // the serializer does not overwrite the local.
            var harnessShieldStyle = default(THarnessShieldStyle);
            serializer.Import_HarnessShieldStyle(ref harnessShieldStyle, "Style");
            objectData.Style = harnessShieldStyle;

            // br starts at 0, so an unchanged byte becomes the TComponentKind member whose value
            // is 0.
            byte br = 0;
            serializer.Import_Byte(ref br, "ComponentKind");
            objectData.SetComponentKind((TComponentKind)br);
        }
        #endregion

        #region ISchDataHarnessTwistData

        /// <summary>
        /// Exports the HarnessTwistData data to the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportHarnessTwistData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // A twist record is smaller than a shield record. It holds base data, Designator, the
            // connected wire ids and UniqueID, with no pin-wire list, style or library strings.
            var harnessData = objectInstance as ISchDataHarnessTwistData;

            if (harnessData == null)
                return;

            ExportDataObject(serializer, harnessData);

            serializer.Export_DynamicString(harnessData.Designator, "Designator");

            // Only the connected wire list is written. ImportHarnessTwistData reads it with the
            // identical count and item keys.
            ExportConnectedObjectsUniqueIds(harnessData.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            // UniqueID closes the twist record, and the import reads it last as well.
            serializer.Export_DynamicString(harnessData.GetUniqueId(), "UniqueID");

        }


        /// <summary>
        /// Imports the HarnessTwistData data from the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessTwistData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // Objects that are not twists return early, so no values are consumed from the stream
            // for them.
            var objectData = objectInstance as ISchDataHarnessTwistData;

            if (objectData == null)
                return;

            // The import follows the same sequence as ExportHarnessTwistData: base object,
            // Designator, wire ids, then UniqueID.
            ImportDataObject(serializer, objectData);

            string strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Designator");
            objectData.Designator = strTmp;

            objectData.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "UniqueID");
            objectData.SetUniqueId(strTmp);
        }
        #endregion

        /// <summary>
        /// Exports the harness library connectivity.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        private void ExportHarnessLibraryConnectivity(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // This private helper writes the library-connectivity block for harness cables. It
            // sits on top of rectangle geometry, so ExportHarnessCable gets rectangle, library
            // identity and database table fields in one call.
            var objectData = objectInstance as ISchDataHarnessLibraryConnectivity;

            if (objectData == null)
                return;

            // objectInstance is passed rather than the cast variable because ExportRectangle takes
            // the general ISchDataObject. It is the same object.
            ExportRectangle(serializer, objectInstance);

            // These values come from getter methods rather than properties, and
            // ImportHarnessLibraryConnectivity restores each one through the matching setter.
            serializer.Export_DynamicString(objectData.GetVaultGUID(), "VaultGUID");

            serializer.Export_DynamicString(objectData.GetItemGUID(), "ItemGUID");

            serializer.Export_DynamicString(objectData.GetRevisionGUID(), "RevisionGUID");

            serializer.Export_DynamicString(objectData.GetDesignItemId(), "DesignItemId");

            serializer.Export_DynamicString(objectData.GetSourceLibraryName(), "SourceLibraryName");

            serializer.Export_DynamicString(objectData.GetLibraryPath(), "LibraryPath");

            serializer.Export_DynamicString(objectData.GetLibReference(), "LibReference");

            // The flag is stored inverted under NotUseLibraryName. For example, UseLibraryName
            // true is written as false, and ImportHarnessLibraryConnectivity negates it back to
            // true.
            serializer.Export_Boolean(!objectData.GetUseLibraryName(), "NotUseLibraryName");

            // DatabaseTableName ends the block, after the negated flag, and the import reads it in
            // the same place.
            serializer.Export_DynamicString(objectData.GetDatabaseTableName(), "DatabaseTableName");
        }

        /// <summary>
        /// Imports the harness library connectivity.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        private void ImportHarnessLibraryConnectivity(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // ImportHarnessCable calls this private helper to read the block that
            // ExportHarnessLibraryConnectivity writes.
            var objectData = objectInstance as ISchDataHarnessLibraryConnectivity;

            if (objectData == null)
                return;

            // Rectangle geometry is read before the library strings, matching
            // ExportHarnessLibraryConnectivity.
            ImportRectangle(serializer, objectInstance);

            string strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "VaultGUID");
            objectData.SetVaultGUID(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "ItemGUID");
            objectData.SetItemGUID(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "RevisionGUID");
            objectData.SetRevisionGUID(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "DesignItemId");
            objectData.SetDesignItemId(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "SourceLibraryName");
            objectData.SetSourceLibraryName(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "LibraryPath");
            objectData.SetLibraryPath(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "LibReference");
            objectData.SetLibReference(strTmp);

            // neg_use starts false, so if the serializer leaves it unchanged, the object ends up
            // with UseLibraryName set to true.
            bool neg_use = false;
            serializer.Import_Boolean(ref neg_use, "NotUseLibraryName");
            objectData.SetUseLibraryName(!neg_use);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "DatabaseTableName");
            objectData.SetDatabaseTableName(strTmp);
        }

        /// <summary>
        /// Exports the harness cable using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportHarnessCable(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // A cable that fails the cast writes nothing, including no rectangle or library block.
            var objectData = objectInstance as ISchDataHarnessCable;

            if (objectData == null)
                return;

            // The cable record starts with the library-connectivity block, which itself starts
            // with the rectangle. The cable's own rotation, wire ids, lock flag and kind follow.
            ExportHarnessLibraryConnectivity(serializer, objectData);

            // The cable stores its TRotationBy90 under the key Rotation, while the line view
            // stores the same type under Orientation. The two keys are not interchangeable.
            serializer.Export_RotationBy90(objectData.Orientation, "Rotation");

            ExportConnectedObjectsUniqueIds(objectData.ConnectedWiresUniqueIds, serializer,
                "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            serializer.Export_Boolean(objectData.DesignatorLocked, "DesignatorLocked");
            // As with the other harness types, the kind is narrowed to a byte and cast back on
            // import.
            serializer.Export_Byte((byte)objectData.GetComponentKind(), "ComponentKind");
        }

        /// <summary>
        /// Imports the harness cable.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessCable(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // The import reads the cable fields in the same sequence that ExportHarnessCable
            // writes them.
            var objectData = objectInstance as ISchDataHarnessCable;

            if (objectData == null)
                return;

            // The shared helper consumes the rectangle and library fields before the
            // cable-specific ones.
            ImportHarnessLibraryConnectivity(serializer, objectData);

            // default(TRotationBy90) is the enum's zero value, and it is kept if the serializer
            // does not overwrite the local.
            var orientation = default(TRotationBy90);
            serializer.Import_RotationBy90(ref orientation, "Rotation");
            objectData.Orientation = orientation;

            // The returned collection replaces the cable's existing wire id list.
            objectData.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer,
                "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            // locked starts false, so an unchanged local leaves the designator unlocked.
            var locked = false;
            serializer.Import_Boolean(ref locked, "DesignatorLocked");
            objectData.DesignatorLocked = locked;

            byte br = 0;
            serializer.Import_Byte(ref br, "ComponentKind");
            objectData.SetComponentKind((TComponentKind)br);
        }

        /// <summary>
        /// Exports the HarnessCableData data to the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportHarnessCableData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // Cable data builds on the bundle sub-line helper, not ExportDataObject, so its base
            // fields come from ExportHarnessBundleSubLineData.
            var objectData = objectInstance as ISchDataHarnessCableData;

            if (objectData == null)
                return;

            // The bundle sub-line fields are written first, and ImportHarnessCableData reads them
            // first with ImportHarnessBundleSubLineData.
            ExportHarnessBundleSubLineData(serializer, objectData);

            serializer.Export_DynamicString(objectData.Designator, "Designator");

            serializer.Export_DynamicString(objectData.Comment, "Comment");
            serializer.Export_DynamicString(objectData.Description, "Description");
            // Cable data holds a single wire id list, under the same keys as cables and twists.
            ExportConnectedObjectsUniqueIds(objectData.ConnectedWiresUniqueIds, serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");
            // UniqueID sits between the wire list and the library strings, and
            // ImportHarnessCableData reads it in that same position.
            serializer.Export_DynamicString(objectData.GetUniqueId(), "UniqueID");
            serializer.Export_DynamicString(objectData.VaultGUID, "VaultGUID");
            serializer.Export_DynamicString(objectData.ItemGUID, "ItemGUID");
            serializer.Export_DynamicString(objectData.RevisionGUID, "RevisionGUID");
            serializer.Export_DynamicString(objectData.DesignItemId, "DesignItemId");
            serializer.Export_DynamicString(objectData.SourceLibraryName, "SourceLibraryName");
            // The kind byte ends the cable-data record.
            serializer.Export_Byte((byte)objectData.GetComponentKind(), "ComponentKind");
        }

        /// <summary>
        /// Imports the HarnessCableData data from the stream using the specified serializer.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessCableData(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // Objects that are not cable data return early, so no values are consumed from the
            // stream for them.
            var objectData = objectInstance as ISchDataHarnessCableData;
            if (objectData == null)
                return;

            // The bundle sub-line base fields are consumed before Designator, matching the export.
            ImportHarnessBundleSubLineData(serializer, objectData);

            string strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Designator");
            objectData.Designator = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Comment");
            objectData.Comment = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "Description");
            objectData.Description = strTmp;

            // The wire id list is read after Description and before UniqueID, in the same place
            // the export writes it.
            objectData.ConnectedWiresUniqueIds = ImportConnectedObjectsUniqueIds(serializer, "ConnectedWiresUniqueIdsCount",
                "ConnectedWireUniqueId");

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "UniqueID");
            objectData.SetUniqueId(strTmp);

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "VaultGUID");
            objectData.VaultGUID = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "ItemGUID");
            objectData.ItemGUID = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "RevisionGUID");
            objectData.RevisionGUID = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "DesignItemId");
            objectData.DesignItemId = strTmp;

            strTmp = string.Empty;
            serializer.Import_DynamicString(ref strTmp, "SourceLibraryName");
            objectData.SourceLibraryName = strTmp;

            // br starts at 0, so an unchanged byte gives the kind whose value is 0.
            byte br = 0;
            serializer.Import_Byte(ref br, "ComponentKind");
            objectData.SetComponentKind((TComponentKind)br);
        }

        /// <summary>
        /// Exports the image parameter.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportImageParameter(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // An image parameter is stored exactly like a plain parameter and adds no keys of its
            // own.
            ExportParameter(serializer, objectInstance);
        }

        /// <summary>
        /// Imports the image parameter.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportImageParameter(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // Reading goes through the plain parameter helper, mirroring ExportImageParameter.
            ImportParameter(serializer, objectInstance);
        }

        /// <summary>
        /// Exports the harness associated parts.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportHarnessAssociatedParts(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // Associated parts carry only the base data-object fields. The cast acts purely as a
            // type filter.
            var objectData = objectInstance as ISchDataHarnessAssociatedParts;

            if (objectData == null)
                return;

            // Nothing beyond ExportDataObject is written, so the record holds only the base
            // fields.
            ExportDataObject(serializer, objectData);
        }

        /// <summary>
        /// Imports the harness associated parts.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessAssociatedParts(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // The matching import likewise consumes only the base data-object fields.
            var objectData = objectInstance as ISchDataHarnessAssociatedParts;

            if (objectData == null)
                return;

            ImportDataObject(serializer, objectData);
        }

        /// <summary>
        /// Exports the line view.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportLineView(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // A line view is a graphical object with an indexed list of coordinate quadruples and
            // an orientation.
            var objectData = objectInstance as ISchDataLineView;

            if (objectData == null)
                return;

            // The graphical base fields come first, and ImportLineView reads them with
            // ImportGraphicalObject.
            ExportGraphicalObject(serializer, objectData);

            // The segment count is written with Export_ShortInt under LocationCount, so the number
            // of entries must fit the range that routine stores.
            int iCount = objectData.Lines.Count;
            serializer.Export_ShortInt(iCount, "LocationCount");
            // Each entry's keys carry its index as a suffix. In C#, "X1" + '_' + i builds the
            // string, so for i = 2 the keys are X1_2, Y1_2, X2_2 and Y2_2.
            for (int i = 0; i < iCount; i++)
            {
                // Each entry's x1, y1, x2 and y2 are written in that order, and ImportLineView
                // reads them back in the same order and with the same suffixed keys.
                TCoordRect point = objectData.Lines[i];
                serializer.Export_Coord(point.x1, "X1" + '_' + i);
                serializer.Export_Coord(point.y1, "Y1" + '_' + i);
                serializer.Export_Coord(point.x2, "X2" + '_' + i);
                serializer.Export_Coord(point.y2, "Y2" + '_' + i);
            }

            // Orientation follows all segments, so the importer reads it only after the loop.
            serializer.Export_RotationBy90(objectData.Orientation, "Orientation");
        }

        /// <summary>
        /// Imports the line view.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportLineView(ISchDataSerializer serializer,
            ISchDataObject objectInstance)
        {
            // Objects that are not line views return early, so no values are consumed from the
            // stream for them.
            var objectData = objectInstance as ISchDataLineView;

            if (objectData == null)
                return;

            ImportGraphicalObject(serializer, objectData);

            // iCount starts at 0. If the serializer leaves it unchanged, the loop does not run and
            // Lines stays empty.
            var iCount = 0;
            serializer.Import_ShortInt(ref iCount, "LocationCount");

            // Lines is assigned a new empty list before the loop, so segments held before the
            // import are dropped. A zero or negative count leaves the list empty.
            objectData.Lines = new List<TCoordRect>();

            for (var i = 0; i < iCount; i++)
            {
                // The coordinates are reset to 0 for every segment, so an unread key gives 0
                // instead of the previous segment's value.
                var x1 = 0;
                var y1 = 0;
                var x2 = 0;
                var y2 = 0;
                serializer.Import_Coord(ref x1, "X1" + '_' + i);
                serializer.Import_Coord(ref y1, "Y1" + '_' + i);
                serializer.Import_Coord(ref x2, "X2" + '_' + i);
                serializer.Import_Coord(ref y2, "Y2" + '_' + i);

                // The object initializer builds a new TCoordRect for each index and appends it,
                // keeping the file's order.
                objectData.Lines.Add(new TCoordRect { x1 = x1, y1 = y1, x2 = x2, y2 = y2 });
            }

            // The orientation defaults to the enum's zero value if the serializer leaves the local
            // unchanged.
            var orientation = default(TRotationBy90);
            serializer.Import_RotationBy90(ref orientation, "Orientation");
            objectData.Orientation = orientation;
        }

        /// <summary>
        /// Exports the harness layout covering.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ExportHarnessLayoutCovering(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Objects that are not layout coverings return early, so nothing is written for them.
            var objectData = objectInstance as ISchDataHarnessLayoutCovering;

            if (objectData == null)
                return;

            // Graphical base fields are written first, and ImportHarnessLayoutCovering reads them
            // first with ImportGraphicalObject.
            ExportGraphicalObject(serializer, objectInstance);

            // Border size, the two colors and the transparency flag are each written under their
            // own key, and the import reads each under the same key.
            serializer.Export_Size(objectData.Border, "BorderWidth");
            serializer.Export_Color(objectData.GetColor(), "Color");
            serializer.Export_Color(objectData.GetAreaColor(), "AreaColor");
            serializer.Export_Boolean(objectData.Transparent, "Transparent");

            // Thickness is written as a raw byte. On import it passes through
            // CoveringThicknessClamper before it reaches the object.
            serializer.Export_Byte(objectData.Thickness, "Thickness");
            // The visual distances and length use LongInt, and the import reads them into int
            // locals. The physical values further down use 64-bit Long instead.
            serializer.Export_LongInt(objectData.VisualStartPointDistance, "StartPointDistance");
            serializer.Export_LongInt(objectData.VisualEndPointDistance, "EndPointDistance");
            serializer.Export_LongInt(objectData.Length, "Length");
            // The braid brush enum is narrowed to a byte, and the import casts the byte back to
            // THarnessBrush.
            serializer.Export_Byte((byte)objectData.Brush, "HarnessLayoutBraidBrush");
            serializer.Export_Boolean(objectData.DesignatorLocked, "DesignatorLocked");

            // The shared library-component block is written by its own helper in the middle of the
            // covering record.
            ExportLibraryComponent(serializer, objectData);

            // The default designator position is split into two coordinates with dotted keys, and
            // the import rebuilds it into a TLocation.
            serializer.Export_Coord(objectData.DefaultDesignatorPosition.X, "DefaultDesignatorPosition.X");
            serializer.Export_Coord(objectData.DefaultDesignatorPosition.Y, "DefaultDesignatorPosition.Y");

            serializer.Export_DynamicString(objectData.GetUniqueId(), "UniqueID");
            serializer.Export_Byte((byte)objectData.GetComponentKind(), "ComponentKind");

            // Physical distances and length are stored as 64-bit values, separately from the
            // visual ones written above.
            serializer.Export_Long(objectData.PhysicalStartPointDistance, "PhysicalStartDistance");
            serializer.Export_Long(objectData.PhysicalEndPointDistance, "PhysicalEndDistance");
            serializer.Export_Long(objectData.PhysicalLength, "PhysicalLength");

            // The object writes its own remaining data last. ImportHarnessLayoutCovering ends by
            // calling ImportFromFile, so both calls must stay at the end of their records.
            objectData.ExportToFile(serializer);
        }

        /// <summary>
        /// Imports the object definition.
        /// </summary>
        /// <param name="argSerializer">The serializer.</param>
        /// <param name="argObject">The object instance.</param>
        protected override void ImportObjectDefinition(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Objects that are not object definitions return early, so no values are consumed from
            // the stream for them.
            var objectData = argObject as ISchDataObjectDefinition;

            if (objectData == null)
                return;

            // Object definitions read their own strings first and the base data-object fields
            // last, the reverse of the other types in this class.
            var strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "ObjectDefinitionId");
            objectData.DefinitionId = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "ObjectDefinitionHash");
            objectData.Hash = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "DatabaseTableName");
            objectData.DatabaseTableName = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "DesignItemId");
            objectData.DesignItemId = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "ItemGUID");
            objectData.ItemGUID = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "LibraryPath");
            objectData.LibraryPath = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "LibReference");
            objectData.LibReference = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "RevisionGUID");
            objectData.RevisionGUID = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "SourceLibraryName");
            objectData.SourceLibraryName = strTmp;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "TargetFileName");
            objectData.TargetFileName = strTmp;

            // The stored value is NotUseDBTableName. Negating it gives UseDBTableName, so a false
            // in the file, or an unchanged local, means the table name is used.
            var neg_useDB = false;
            argSerializer.Import_Boolean(ref neg_useDB, "NotUseDBTableName");
            objectData.UseDBTableName = !neg_useDB;

            // The library-name flag is stored inverted in the same way, so false on disk means
            // true on the object.
            var neg_useLib = false;
            argSerializer.Import_Boolean(ref neg_useLib, "NotUseLibraryName");
            objectData.UseLibraryName = !neg_useLib;

            strTmp = string.Empty;
            argSerializer.Import_DynamicString(ref strTmp, "VaultGUID");
            objectData.VaultGUID = strTmp;

            // The base fields come after VaultGUID, matching ExportObjectDefinition, which calls
            // ExportDataObject at its end.
            ImportDataObject(argSerializer, objectData);
        }

        /// <summary>
        /// Exports the object definition.
        /// </summary>
        /// <param name="argSerializer">The serializer.</param>
        /// <param name="argObject">The object instance.</param>
        protected override void ExportObjectDefinition(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Objects that are not object definitions return early, so nothing is written for
            // them.
            var objectData = argObject as ISchDataObjectDefinition;

            if (objectData == null)
                return;

            // The definition id and hash lead the record, followed by the library and table
            // identity strings.
            argSerializer.Export_DynamicString(objectData.DefinitionId, "ObjectDefinitionId");
            argSerializer.Export_DynamicString(objectData.Hash, "ObjectDefinitionHash");
            argSerializer.Export_DynamicString(objectData.DatabaseTableName, "DatabaseTableName");
            argSerializer.Export_DynamicString(objectData.DesignItemId, "DesignItemId");
            argSerializer.Export_DynamicString(objectData.ItemGUID, "ItemGUID");
            argSerializer.Export_DynamicString(objectData.LibraryPath, "LibraryPath");
            argSerializer.Export_DynamicString(objectData.LibReference, "LibReference");
            argSerializer.Export_DynamicString(objectData.RevisionGUID, "RevisionGUID");
            argSerializer.Export_DynamicString(objectData.SourceLibraryName, "SourceLibraryName");
            argSerializer.Export_DynamicString(objectData.TargetFileName, "TargetFileName");

            // Both usage flags are negated before writing, so ImportObjectDefinition has to negate
            // them again to restore the object's values.
            argSerializer.Export_Boolean(!objectData.UseDBTableName, "NotUseDBTableName");
            argSerializer.Export_Boolean(!objectData.UseLibraryName, "NotUseLibraryName");

            argSerializer.Export_DynamicString(objectData.VaultGUID, "VaultGUID");

            // The base data-object fields are written after the definition's own fields, not
            // before as in the other methods.
            ExportDataObject(argSerializer, objectData);
        }

        /// <summary>
        /// Imports the harness layout covering.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessLayoutCovering(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Objects that are not layout coverings return early, so no values are consumed from
            // the stream for them.
            var objectData = objectInstance as ISchDataHarnessLayoutCovering;

            if (objectData == null)
                return;

            // objectInstance is passed to the graphical helper, which takes the general
            // ISchDataObject. It is the same object as objectData.
            ImportGraphicalObject(serializer, objectInstance);

            // The colors are unsigned 32-bit values that start at 0 and are applied through the
            // object's setter methods.
            var color = 0U;
            serializer.Import_Color(ref color, "Color");
            objectData.SetColor(color);

            var areaColor = 0U;
            serializer.Import_Color(ref areaColor, "AreaColor");
            objectData.SetAreaColor(areaColor);

            // TSize.eSmall is the border value kept if the serializer does not overwrite the
            // local.
            var borderWidth = TSize.eSmall;
            serializer.Import_Size(ref borderWidth, "BorderWidth");
            objectData.Border = borderWidth;

            // Transparent starts true, unlike the other booleans here that start false, so an
            // unchanged local leaves the covering transparent.
            var transparent = true;
            serializer.Import_Boolean(ref transparent, "Transparent");
            objectData.Transparent = transparent;

            // Thickness starts at 2 and is then passed to CoveringThicknessClamper, so the object
            // gets the clamper's result, not the raw byte. The name is fully qualified because the
            // namespace and the class are both called CoveringPathCalculator.
            var thickness = (byte)2;
            serializer.Import_Byte(ref thickness, "Thickness");
            objectData.Thickness = CoveringPathCalculator.CoveringPathCalculator.CoveringThicknessClamper(thickness);

            // Visual distances and length go into int locals for LongInt and default to 0 when the
            // local is not overwritten.
            var startPointDistance = 0;
            serializer.Import_LongInt(ref startPointDistance, "StartPointDistance");
            objectData.VisualStartPointDistance = startPointDistance;

            var endPointDistance = 0;
            serializer.Import_LongInt(ref endPointDistance, "EndPointDistance");
            objectData.VisualEndPointDistance = endPointDistance;

            var length = 0;
            serializer.Import_LongInt(ref length, "Length");
            objectData.Length = length;

            // The byte is cast to THarnessBrush as read. No range check happens here.
            byte brush = 0;
            serializer.Import_Byte(ref brush, "HarnessLayoutBraidBrush");
            objectData.Brush = (THarnessBrush)brush;

            var designatorLocked = false;
            serializer.Import_Boolean(ref designatorLocked, "DesignatorLocked");
            objectData.DesignatorLocked = designatorLocked;

            // UniqueID is set before the library-component block and the designator position are
            // read.
            string uniqueId = string.Empty;
            serializer.Import_DynamicString(ref uniqueId, "UniqueID");
            objectData.SetUniqueId(uniqueId);

            // The shared library-component helper fills the component's library fields on the
            // covering.
            ImportLibraryComponent(serializer, objectData);

            // Both coordinates are read by reference straight into the TLocation, which is then
            // assigned to the object as a whole.
            TLocation defLoc = new TLocation { X = 0, Y = 0 };
            serializer.Import_Coord(ref defLoc.X, "DefaultDesignatorPosition.X");
            serializer.Import_Coord(ref defLoc.Y, "DefaultDesignatorPosition.Y");
            objectData.DefaultDesignatorPosition = defLoc;

            // br starts at 0, so an unchanged byte gives the kind whose value is 0.
            byte br = 0;
            serializer.Import_Byte(ref br, "ComponentKind");
            objectData.SetComponentKind((TComponentKind)br);

            // The physical values use long locals, matching the Export_Long calls in
            // ExportHarnessLayoutCovering.
            var physicalStartPointDistance = 0L;
            serializer.Import_Long(ref physicalStartPointDistance, "PhysicalStartDistance");
            objectData.PhysicalStartPointDistance = physicalStartPointDistance;

            var physicalEndPointDistance = 0L;
            serializer.Import_Long(ref physicalEndPointDistance, "PhysicalEndDistance");
            objectData.PhysicalEndPointDistance = physicalEndPointDistance;

            var physicalLength = 0L;
            serializer.Import_Long(ref physicalLength, "PhysicalLength");
            objectData.PhysicalLength = physicalLength;

            // The object reads its own trailing data last, matching the ExportToFile call at the
            // end of the export.
            objectData.ImportFromFile(serializer);
        }

        /// <summary>
        /// Imports the harness wire break.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="objectInstance">The object instance.</param>
        protected override void ImportHarnessWireBreak(ISchDataSerializer serializer, ISchDataObject objectInstance)
        {
            // Objects that are not wire breaks return early, so no values are consumed from the
            // stream for them.
            var objectData = objectInstance as ISchDataHarnessWireBreak;

            if (objectData == null)
                return;

            // A wire break's base fields are those of a cross-sheet connector, read with
            // ImportCrossSheetConnector, not the data-object helper.
            ImportCrossSheetConnector(serializer, objectInstance);

            string aString = string.Empty;
            // The key is ConnectedObjectUniqueId, but the value goes into ConnectedWireUniqueId.
            // The key string has to stay as written to read existing data.
            serializer.Import_DynamicString(ref aString, "ConnectedObjectUniqueId");
            objectData.ConnectedWireUniqueId = aString;

            var tmpColor = 0U;
            // tmpColor is reset to 0 before each color, and uint.MaxValue is passed as the
            // default-value argument of Import_ColorWithDefaultValue.
            serializer.Import_ColorWithDefaultValue(ref tmpColor, "SecondaryColor", uint.MaxValue);
            objectData.SecondaryColor = tmpColor;

            tmpColor = 0U;
            serializer.Import_ColorWithDefaultValue(ref tmpColor, "TertiaryColor", uint.MaxValue);
            objectData.TertiaryColor = tmpColor;

            tmpColor = 0U;
            serializer.Import_ColorWithDefaultValue(ref tmpColor, "BorderColor", uint.MaxValue);
            objectData.BorderColor = tmpColor;

            // The color names are read as strings after the three numeric colors, one name each
            // for primary, secondary, tertiary and border.
            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "PrimaryColorName");
            objectData.PrimaryColorName = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "SecondaryColorName");
            objectData.SecondaryColorName = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "TertiaryColorName");
            objectData.TertiaryColorName = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "BorderColorName");
            objectData.BorderColorName = aString;

            // The library identity strings close the wire break record, under the same keys that
            // shields and cable data use.
            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "VaultGUID");
            objectData.VaultGUID = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "ItemGUID");
            objectData.ItemGUID = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "RevisionGUID");
            objectData.RevisionGUID = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "DesignItemId");
            objectData.DesignItemId = aString;

            aString = string.Empty;
            serializer.Import_DynamicString(ref aString, "SourceLibraryName");
            objectData.SourceLibraryName = aString;
        }

        #endregion
    }
}
