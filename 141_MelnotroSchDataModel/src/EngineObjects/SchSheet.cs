/*
 * Wraps a schematic sheet's data object as an engine document that answers sheet-level queries and
 * handles sheet-level events. It holds separate wire, bus and harness-wire connection arrays,
 * which are used to find the junction under the cursor, to list unconnected ends and to emit
 * automatic junctions at save. Getters for hidden pins, unique-id changes and reuse-block info
 * read or write the data object, while the device-sheet and layer-1 import flags live only on this
 * wrapper. Import, export and parameter hooks clamp sheet size, apply named parameters and stamp
 * file-version info. Open-end locations are cached, and a document change marks the cache for
 * rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchSheet :
        EngineObjects.SchDocument,
        SCHInterfaces.ISheet
        , SCHInterfaces.ISchDocument
        , SCHInterfaces.IParametrizedGroup
        , SCHInterfaces.IGraphicalObject
        , SCHInterfaces.IBasicContainer
        , Rt_Schematic.ISch_Sheet
        , Rt_Schematic.ISch_Document
        , Rt_Schematic.ISch_ParametrizedGroup
        , Rt_Schematic.ISch_GraphicalObject
        , Rt_Schematic.ISch_BasicContainer
        , SCHInterfaces.IUniversalDocument
    {
        /// <summary>
        /// Connection arrays owned by this sheet, one each for buses, wires and harness wires; the
        /// popup and open-end code read the wire and bus arrays.
        /// </summary>
        private readonly BaseObjects.ConnectionsArray busConnections;
        private readonly BaseObjects.ConnectionsArray wireConnections;
        private readonly BaseObjects.ConnectionsArray harnessWireConnections;
        /// <summary>
        /// Typed copy of the base data object; SetDataObject updates both together.
        /// </summary>
        private SchDataSheet DataObject { get; set; }
        /// <summary>
        /// Held only on this wrapper and not stored in the data object; it restricts
        /// GetState_IsEditable.
        /// </summary>
        private bool isDeviceSheet;
        /// <summary>
        /// Starts true so the first GetState_OpenEndLocations call can build the list;
        /// DocumentModifiedChanged sets it again after each change.
        /// </summary>
        private bool openEndLocationsNeedRefresh;
        /// <summary>
        /// One array instance is reused for the sheet's lifetime, so callers get the same object
        /// back on every call.
        /// </summary>
        private readonly BaseObjects.LocationArray openEndLocations;

        protected SchSheet(SchDataSheet dataObject)
            : base(dataObject)
        {
            this.openEndLocations = new BaseObjects.LocationArray();

            // If no sheet is passed, this falls back to whatever the base constructor stored, cast
            // to a sheet.
            this.DataObject = dataObject ?? (base.DataObject as SchDataSheet);

            this.busConnections = new BaseObjects.ConnectionsArray(this);
            this.wireConnections = new BaseObjects.ConnectionsArray(this);
            this.harnessWireConnections = new BaseObjects.ConnectionsArray(this);
            this.openEndLocationsNeedRefresh = true;
        }

        // A sheet reports its kind as every engine object does (the painter draws a document by it).
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eSheet;
        }

        /// <summary>
        /// Construction and Init are split so that Init runs only after every field of the sheet is
        /// set.
        /// </summary>
        public static SchSheet Create(SchDataSheet dataObject)
        {
            SchSheet schSheet = new SchSheet(dataObject);
            schSheet.Init();
            return schSheet;
        }

        protected override EngineObjects.SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataSheet);
        }

        public void SetDataObject(SchDataSheet dataObject)
        {
            // The base and typed references must change together, or later calls would read a
            // different data object than the base class.
            base.SetDataObject(dataObject);
            this.DataObject = dataObject;
        }

        public void SetState_ShowHiddenPins(bool value)
        {
            // Only components directly on the sheet (first level) are updated, and the sheet's own
            // flag is set after them.
            foreach (ISchComponent schComponent in
                Iterator.SchIterator.GetObjects<ISchComponent>(this.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eSchComponent))
            {
                schComponent.SetState_ShowHiddenPins(value);
            }
            this.DataObject.SetShowHiddenPins(value);
        }

        public void SetState_IsDeviceSheet(bool value)
        {
            this.isDeviceSheet = value;
        }

        public bool GetState_ShowHiddenPins()
        {
            return this.DataObject.GetShowHiddenPins();
        }

        public IConnectionsArray GetState_HarnessWireConnections()
        {
            return this.harnessWireConnections;
        }

        public IConnectionsArray GetState_BusConnections()
        {
            return this.busConnections;
        }

        public IConnectionsArray GetState_WireConnections()
        {
            return this.wireConnections;
        }

        public bool GetState_HasUnsavedUniqueIdsChanges()
        {
            return this.DataObject.GetHasUnsavedUniqueIdsChanges();
        }

        public bool GetState_IsDeviceSheet()
        {
            return this.isDeviceSheet;
        }

        public string ConnectionPopupString(TLocation location)
        {
            // Wire connections are checked before bus connections, and the first hit wins. If
            // neither matches, the result is an empty string rather than null.
            return this.ConnectionPopupString(this.GetState_WireConnections(), location, true) ??
                this.ConnectionPopupString(this.GetState_BusConnections(), location, false) ??
                string.Empty;
        }

        private string ConnectionPopupString(IConnectionsArray connections, TLocation location, bool isWire)
        {
            // Only connections joining at least three objects count, as a junction can appear only
            // there. The location must also fall inside that connection's junction square.
            foreach (IConnection conn in connections.GetState_ConnectionsCount().GetObjects(connections.GetState_Connection))
            {
                if ((conn.GetState_ObjectsCount() >= 3) && this.IsLocationInsideConnectionRect(location, conn, isWire))
                {
                    return this.PopupString(conn, isWire);
                }
            }

            return null;
        }

        private string PopupString(IConnection connection, bool isWire)
        {
            // Branches are checked in order: a hidden manual junction, then a hidden automatic
            // wire junction, then a hidden automatic bus junction. If none of these applies, the
            // text is chosen by whether the junction is automatic or manual.
            bool isManualJunction = connection.GetState_IsManualJunction();
            if (isManualJunction && !Preferences.Preferences.Instance.Get_ManualJunctionsDisplay())
            {
                return "Manual Junction - Connection status not displayed";
            }
            else if (!isManualJunction && isWire && !Preferences.Preferences.Instance.Get_WireAutoJunctionsDisplay())
            {
                return "Wire connection - Junction not displayed";
            }
            else if (!isManualJunction && !isWire && !Preferences.Preferences.Instance.Get_BusAutoJunctionsDisplay())
            {
                return "Bus connection - Junction not displayed";
            }
            else if (!isManualJunction)
            {
                return "Compiler Generated Junction";
            }
            else
            {
                return "Manual Junction";
            }
        }

        private bool IsLocationInsideConnectionRect(TLocation location, IConnection connection, bool isWire)
        {
            // The half-size comes from a table indexed by the junction size preference. Manual
            // wire junctions use the manual size, automatic wire junctions the wire size and bus
            // connections the bus size.
            int junctionRadius;
            if (isWire)
            {
                junctionRadius = (connection.GetState_IsManualJunction() ?
                    Rt_Schematic.Consts.cHalfJunctionSizeArray[Preferences.Preferences.Instance.Get_ManualJunctionsSize()] :
                    Rt_Schematic.Consts.cHalfJunctionSizeArray[Preferences.Preferences.Instance.Get_WireAutoJunctionsSize()]);
            }
            else
            {
                junctionRadius = Rt_Schematic.Consts.cHalfJunctionSizeArray[Preferences.Preferences.Instance.Get_BusAutoJunctionsSize()];
            }
            TLocation connLocation = connection.GetState_Location();
            // A square, not a circle, centred on the connection. For example, a connection at
            // (100, 200) with radius 5 gives Left 95, Bottom 195, Right 105, Top 205.
            Basic.TCoordRect junctionRect = new Basic.TCoordRect()
            {
                Left = connLocation.X - junctionRadius,
                Bottom = connLocation.Y - junctionRadius,
                Right = connLocation.X + junctionRadius,
                Top = connLocation.Y + junctionRadius
            };
            return EngineObjects.Utils.GeometryUtils.LocationInsideRect(location, junctionRect);
        }

        public bool LinkToVault()
        {
            return false;
        }

        public void RemoveUnlockedJunctions()
        {
            // Only first-level junctions are visited, and locked junctions are kept.
            foreach (IJunction i in Iterator.SchIterator.GetObjects<IJunction>(this.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eJunction))
            {
                if (!i.GetState_Locked())
                {
                    this.RemoveContainedObject(i);
                }
            }
        }

        /// <summary>
        /// One candidate open end. SchObj is filled only for power objects, so their ends can later
        /// be counted per object; other ends leave it null.
        /// </summary>
        private struct LocationRec
        {
            public TLocation Location;
            public IGraphicalObject SchObj;
        }

        /// <summary>
        /// Builds the list of unconnected object ends on the sheet. Ends are gathered from
        /// hotspots, and any location shared by two or more ends is dropped. Ends at a wire or bus
        /// connection joining more than one object are dropped too, along with port-like ends lying
        /// on a line or wire. Power-object ends survive only if the object keeps at least two ends.
        /// </summary>
        public SCHInterfaces.ILocationArray GetState_OpenEndLocations()
        {
            var locationArray = this.openEndLocations;
            // While the cached list is current, it is returned without rebuilding.
            if (!this.openEndLocationsNeedRefresh)
            {
                return locationArray;
            }

            // The cached list is also returned unchanged when the window kind is not 1, when there
            // is no owner project, or when the project's scrap document is missing or still needs
            // compiling.
            if (this.ServerDocument().GetLocalWindowKind() != 1)
            {
                return locationArray;
            }

            var project = this.Sch_GetOwnerProject(null);
            if (project == null)
            {
                return locationArray;
            }

            // The wrapper is disposed as soon as the scrap-compile check is done; nothing after
            // this block uses it.
            using (var scrapDocumentWrapper = new Melnotro.Sch.Base.Utils.ComWrapperExt<RT_Workspace.IDocument>(project.DM_GetScrapDocument(this.ServerDocumentBasic().GetFileName()), project, false))
            {
                if (scrapDocumentWrapper.Value == null || scrapDocumentWrapper.Value.DM_NeedsScrapCompile())
                {
                    return locationArray;
                }
            }

            // Object kinds whose hotspots, or whose segments for lines, wires and buses, take part
            // in the open-end search.
            var objectIds = new TObjectId[]
            {
                TObjectId.eCrossSheetConnector,
                TObjectId.ePowerObject,
                TObjectId.eHarnessConnector,
                TObjectId.eHarnessEntry,
                TObjectId.eHarnessConnectorType,
                TObjectId.eSchBackplaneConnector,
                TObjectId.eSchSystemAddress,
                TObjectId.eSignalHarness,
                TObjectId.eSchBackplaneFirmware,
                TObjectId.eSchAccessPoint,
                TObjectId.ePort,
                TObjectId.eCrossSheetConnector,
                TObjectId.eLine,
                TObjectId.ePolyline,
                TObjectId.eWire,
                TObjectId.eBus
            };
            // A single struct is reused and copied into the list on each Add; later it also serves
            // as the search key for BinarySearch.
            var locationRec = new LocationRec();
            var tmpLocationArray = new List<LocationRec> { };
            var busAndWireLocations = new List<TLocation> { };
            var linesPolyLinesWires = new List<IPolygon> { };
            var hotSpots = Utils.HotSpot.HotSpotArrayFactory.Instance.CreateHotSpotArray();

            // The walk covers first-level objects of the listed kinds, limited by the two filters
            // to the current part and display mode.
            var iterator = new SchIterator(this.DataObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(objectIds));
            iterator.AddFilter_CurrentPartPrimitives();
            iterator.AddFilter_CurrentDisplayModePrimitives();
            foreach (var i in iterator.GetObjects<IGraphicalObject>())
            {
                var enableDraw = i.GetState_EnableDraw();
                var hasSingleEndLocation = false;
                var isBusOrWire = false;


                switch (i.GetState_ObjectId())
                {
                    // A power object's ends are tied to the object for the per-object count at the
                    // end, and they are also tested against lines.
                    case TObjectId.ePowerObject:
                        {
                            hasSingleEndLocation = true;
                            isBusOrWire = true;
                            break;
                        }
                    // Ends of ports, connectors, firmware and access points are only tested
                    // against lines and wires, not tied to their object.
                    case TObjectId.ePort:
                    case TObjectId.eHarnessConnector:
                    case TObjectId.eCrossSheetConnector:
                    case TObjectId.eSchBackplaneFirmware:
                    case TObjectId.eSchAccessPoint:
                        {
                            isBusOrWire = true;
                            break;
                        }
                    // Lines, polylines, wires and buses are kept as segments for the on-line test.
                    // Their own hotspots are skipped by forcing enableDraw off.
                    case TObjectId.eLine:
                    case TObjectId.ePolyline:
                    case TObjectId.eWire:
                    case TObjectId.eBus:
                        {
                            linesPolyLinesWires.Add(i as IPolygon);
                            enableDraw = false;
                            break;
                        }
                    default:
                        break;
                }

                // Hidden objects and objects masked from compilation contribute no ends.
                if (!enableDraw || i.GetState_CompilationMasked())
                {
                    continue;
                }

                // The hotspot array is reused, so it is reset before each object's hotspots are
                // added.
                hotSpots.Reset();
                hotSpots.AddObjectHotSpots(i);
                foreach (var hotspot in hotSpots.GetState_Count().GetObjects(hotSpots.GetState_HotSpot))
                {
                    locationRec.Location = hotspot;
                    locationRec.SchObj = hasSingleEndLocation ? i : null;
                    tmpLocationArray.Add(locationRec);

                    if (isBusOrWire)
                    {
                        busAndWireLocations.Add(hotspot);
                    }
                }
            }

            // Orders by Y, then by X. The duplicate pass and the BinarySearch below both rely on
            // this order, and the comparison ignores SchObj.
            Comparer<LocationRec> locationRecComparer = Comparer<LocationRec>.Create((a, b) =>
            {
                var dif = a.Location.Y - b.Location.Y;
                if (dif == 0)
                {
                    dif = a.Location.X - b.Location.X;
                }

                return dif;
            });

            tmpLocationArray.Sort(locationRecComparer);

            {
                bool removeLastEnd = false;
                // The list is walked from the end, so removals do not shift the unread entries.
                // Every copy of a repeated location is removed, including the last one left. For
                // example, A, B, B, C: comparing the two Bs removes the second and sets the flag,
                // then A against B removes the remaining B, leaving A and C.
                for (int endIndex = tmpLocationArray.Count - 1; endIndex > 0; endIndex--)
                {
                    var endLocationPrev = tmpLocationArray[endIndex - 1].Location;
                    var endLocationcurrent = tmpLocationArray[endIndex].Location;
                    if (endLocationPrev.X == endLocationcurrent.X && endLocationPrev.Y == endLocationcurrent.Y)
                    {
                        tmpLocationArray.RemoveAt(endIndex);
                        removeLastEnd = true;
                        continue;
                    }
                    else if (removeLastEnd)
                    {
                        tmpLocationArray.RemoveAt(endIndex);
                        removeLastEnd = false;
                        continue;
                    }
                }

                // A run of equal locations at the start of the list leaves its last copy at index
                // 0, which the loop never reaches as the current entry.
                if (removeLastEnd)
                {
                    tmpLocationArray.RemoveAt(0);
                }
            }

            // remove busses and wires that has junctions (manual or automatic) at end locations
            for (int i = tmpLocationArray.Count - 1; i >= 0; i--)
            {
                var endLocation = tmpLocationArray[i].Location;
                // The wire array is checked first, and the bus array only when no wire connection
                // exists there.
                var connection = this.wireConnections.GetConnectionAt(endLocation) ?? this.busConnections.GetConnectionAt(endLocation);
                if (connection != null && connection.GetState_ObjectsCount() > 1)
                {
                    tmpLocationArray.RemoveAt(i);
                }
            }

            // remove object ends if they are situated on a line
            if (busAndWireLocations.Count > 0 && linesPolyLinesWires.Count > 0)
            {
                // The hit test tolerance depends on the sheet's unit system.
                var locationComparer = Rt_Schematic.Consts.cSchInternalTolerance[this.GetState_UnitSystem()];

                // Each port-like or power end that lies on any collected segment removes one
                // matching location from the sorted list. The first hit ends the segment scan for
                // that end, and if the location is no longer in the list nothing is removed.
                foreach (var loc in busAndWireLocations)
                {
                    locationRec.Location = loc;
                    foreach (var polyLine in linesPolyLinesWires)
                    {
                        if (polyLine.GetState_HitSegment(loc, locationComparer) > 0)
                        {
                            var index = tmpLocationArray.BinarySearch(locationRec, locationRecComparer);
                            if (index < 0)
                            {
                                break;
                            }
                            tmpLocationArray.RemoveAt(index);
                            break;
                        }
                    }
                }
            }

            // First pass over the list: the first end of an object stores false and each later end
            // stores true. An object with one remaining end therefore maps to false, and one with
            // two or more maps to true.
            var basesSchObjsCountDict = new Dictionary<IGraphicalObject, bool>();
            for (int i = 0; i < tmpLocationArray.Count; i++)
            {
                var graphicalObj = tmpLocationArray[i].SchObj;
                if (graphicalObj != null)
                {
                    basesSchObjsCountDict[graphicalObj] = basesSchObjsCountDict.ContainsKey(graphicalObj);
                }
            }

            // Second pass: ends whose object maps to false are removed. Objects with two or more
            // remaining ends keep all of them.
            for (int i = tmpLocationArray.Count - 1; i >= 0; i--)
            {
                var graphicalObj = tmpLocationArray[i].SchObj;
                if (graphicalObj != null && basesSchObjsCountDict.TryGetValue(graphicalObj, out var locationWasBeenMatched))
                {
                    if (!locationWasBeenMatched)
                    {
                        tmpLocationArray.RemoveAt(i);
                    }
                }
            }

            // The result is written into the cached array instance, so callers see it through the
            // same reference.
            locationArray.SetState_Default(false);
            foreach (var item in tmpLocationArray)
            {
                locationArray.AddLocation(item.Location);
            }

            return locationArray;
        }

        /// <summary>
        /// Records that a part with uniqueId maps to uniqueIdInReuseBlock inside a given reuse
        /// block. Empty strings are rejected the same way as null. pcbSnippetGUID is not checked,
        /// yet it still takes part in matching the block.
        /// </summary>
        public void AddReuseBlockPartInfo(string blockId, RT_CommonInterfaces.IFullItemGUID blockGUID, RT_CommonInterfaces.IFullItemGUID schSnippetGUID, RT_CommonInterfaces.IFullItemGUID pcbSnippetGUID, string uniqueId, string uniqueIdInReuseBlock)
        {
            if (string.IsNullOrEmpty(blockId))
            {
                throw new System.ArgumentNullException(nameof(blockId));
            }

            if (!blockGUID.IsComplete())
            {
                throw new System.ArgumentNullException(nameof(blockGUID));
            }

            if (!schSnippetGUID.IsComplete())
            {
                throw new System.ArgumentNullException(nameof(schSnippetGUID));
            }

            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new System.ArgumentNullException(nameof(uniqueId));
            }

            if (string.IsNullOrEmpty(uniqueIdInReuseBlock))
            {
                throw new System.ArgumentNullException(nameof(uniqueIdInReuseBlock));
            }

            Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockPartInfo partInfo;

            List<Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockInfo> blockInfoList = this.DataObject.GetReuseBlockInfoList();
            // An existing block entry is matched on id and all three GUIDs together.
            Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockInfo blockInfo =
                blockInfoList.FirstOrDefault(i => i.Compare(blockId, blockGUID, schSnippetGUID, pcbSnippetGUID));
            if (blockInfo != null)
            {
                // Part ids are compared ignoring case. If the part already has the same in-block
                // id, nothing changes; if the id differs, the old entry is removed and a new one
                // is added below.
                partInfo = blockInfo.GetPartInfoList().FirstOrDefault(i => i.GetUniqueId().Equals(uniqueId, StringComparison.OrdinalIgnoreCase));
                if (partInfo != null)
                {
                    if (partInfo.GetUniqueIdInReuseBlock().Equals(uniqueIdInReuseBlock, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    blockInfo.GetPartInfoList().Remove(partInfo);
                }
            }
            else
            {
                // When no block entry matches, a new one is created and appended, and then
                // receives the part entry.
                blockInfo = new Melnotro.Sch.DataModel.Objects.SchDataReuseBlockInfo(blockId, blockGUID, schSnippetGUID, pcbSnippetGUID);
                blockInfoList.Add(blockInfo);
            }

            partInfo = new Melnotro.Sch.DataModel.Objects.SchDataReuseBlockPartInfo(uniqueId, uniqueIdInReuseBlock);
            blockInfo.GetPartInfoList().Add(partInfo);
        }

        public bool IsManagedByDDM()
        {
            return this.DataObject.IsManagedByDDM();
        }

        public override void AddAllToListForSave(RT_SafeInterfaceList.ISafeInterfaceList oldObjectsList, RT_SafeInterfaceList.ISafeInterfaceList newObjectsList)
        {
            // The base class adds its objects first, and this sheet's own index is then looked up
            // in oldObjectsList.
            base.AddAllToListForSave(oldObjectsList, newObjectsList);

            int myIndex = -1;
            for (int i = 0; myIndex == -1; i++)
            {
                if (oldObjectsList.Get_ISafeInterfaceList(i) == this)
                {
                    myIndex = i;
                }
            }

            if (myIndex == -1)
            {
                return;
            }

            // Each automatic wire connection joining more than three objects gets an unlocked
            // junction object. It is placed at the connection point, owned by this sheet's index
            // and appended to oldObjectsList.
            var wireConnections = this.GetState_WireConnections();
            foreach (var spo in wireConnections.GetState_ConnectionsCount().GetObjects(wireConnections.GetState_Connection))
            {
                if (!spo.GetState_IsManualJunction() && spo.GetState_ObjectsCount() > 3)
                {
                    SchJunction aSchJunction = SchJunction.Create(null);
                    aSchJunction.SetState_Location(spo.GetState_Location());
                    aSchJunction.SetState_OwnerIndexForSave(myIndex);
                    aSchJunction.SetState_Locked(false);
                    oldObjectsList.Add_ISafeInterfaceList(aSchJunction);
                }
            }
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            bool hasChanges = base.SetFromParameters(parameters);
            // A font description is turned into an id, and the sheet's system font is set only
            // when the id is positive.
            Action<string> setSystemFontActionProxy = (string val) =>
            {
                int fontId = Melnotro.Sch.DataModel.FontManager.SchDataFontManager.Instance.GetFontIdFromDescription(val);
                if (fontId > 0)
                {
                    DataObject.SetSystemFont(fontId);
                }
            };
            // The bitwise | evaluates every Process call, so every parameter present is applied
            // even after one reports a change. The result is true if any change was made.
            return hasChanges |
                Edp.Classes.StringParameters.ParameterUtils.ProcessEnum<TSheetDocumentBorderStyle>(parameters, "DocumentBorderStyle", SetState_DocumentBorderStyle) |
                Edp.Classes.StringParameters.ParameterUtils.ProcessEnum<TSheetStyle>(parameters, "SheetStyle", SetState_SheetStyle) |
                Edp.Classes.StringParameters.ParameterUtils.ProcessEnum<TSheetOrientation>(parameters, "WorkspaceOrientation", SetState_WorkspaceOrientation) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "UseCustomSheet", SetState_UseCustomSheet, GetState_UseCustomSheet) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "CustomX", SetState_CustomX) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "CustomY", SetState_CustomY) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "CustomXZones", SetState_CustomXZones) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "CustomYZones", SetState_CustomYZones) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "CustomMarginWidth", SetState_CustomMarginWidth) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "ShowTemplateGraphics", SetState_ShowTemplateGraphics, GetState_ShowTemplateGraphics) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "TemplateFileName", SetState_TemplateFileName) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "BorderOn", SetState_BorderOn, GetState_BorderOn) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "ReferenceZonesOn", SetState_ReferenceZonesOn, GetState_ReferenceZonesOn) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "TitleBlockOn", SetState_TitleBlockOn, GetState_TitleBlockOn) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "SheetNumberSpaceSize", SetState_SheetNumberSpaceSize) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "Color", SetState_Color) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "AreaColor", SetState_AreaColor) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "SnapGridOn", SetState_SnapGridOn, GetState_SnapGridOn) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "SnapGridSize", SetState_SnapGridSize) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "VisibleGridOn", SetState_VisibleGridOn, GetState_VisibleGridOn) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "VisibleGridSize", SetState_VisibleGridSize) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "HotSpotGridOn", SetState_HotSpotGridOn, GetState_HotspotGridOn) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "HotSpotGridSize", SetState_HotSpotGridSize) |
                Edp.Classes.StringParameters.ParameterUtils.Process(parameters, "SystemFont", setSystemFontActionProxy)
                ;
        }

        /// <summary>
        /// Both import overloads run their base version first and then apply the same size
        /// clamping.
        /// </summary>
        public override void PostProcess_Import_FromUser(RT_ClientServerInterface.IClient client)
        {
            base.PostProcess_Import_FromUser(client);
            this.PostProcess_Import_FromUser_Internal();
        }

        public override void PostProcess_Import_FromUser()
        {
            base.PostProcess_Import_FromUser();
            this.PostProcess_Import_FromUser_Internal();
        }

        /// <summary>
        /// Clamps custom width and height into the range 1,000,000 to 650,000,000. For example, a
        /// CustomX of 500,000 becomes 1,000,000, and a CustomY of 700,000,000 becomes 650,000,000.
        /// </summary>
        private void PostProcess_Import_FromUser_Internal()
        {
            const int maxSheetWidth = 650000000;
            const int minSheetWidth = 1000000;

            if (this.GetState_CustomX() > maxSheetWidth)
            {
                this.SetState_CustomX(maxSheetWidth);
            }

            if (this.GetState_CustomX() < minSheetWidth)
            {
                this.SetState_CustomX(minSheetWidth);
            }

            if (this.GetState_CustomY() > maxSheetWidth)
            {
                this.SetState_CustomY(maxSheetWidth);
            }

            if (this.GetState_CustomY() < minSheetWidth)
            {
                this.SetState_CustomY(minSheetWidth);
            }
        }

        public override uint Get_UnderlineColorForDrawing(IBasicContainer container)
        {
            // With the net-colour override preference on, a colour cached for the container's
            // unique id takes precedence. Otherwise, or when there is no cache entry, the base
            // colour is used.
            if (Preferences.Preferences.Instance.Get_NetColorOverride())
            {
                var cache = this.DataObject.GetNetColorsCache();
                if (cache != null && cache.TryGetNetColor(container.GetState_UniqueId(), out uint value))
                {
                    return value;
                }
            }

            return base.Get_UnderlineColorForDrawing(container);
        }

        public override bool GetState_IsEditable()
        {
            // A device sheet is editable only when the base allows it and the preference permits
            // device-sheet editing; other sheets follow the base alone.
            return base.GetState_IsEditable() && (!this.isDeviceSheet || Preferences.Preferences.Instance.Get_AllowDeviceSheetEditing());
        }

        public override void HandleAfterImportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            // The base import handling runs before the data object's properties are fixed up.
            base.HandleAfterImportEvent(schDataEvent);

            this.DataObject.FixPropertiesAfterImport();
        }

        public override void DocumentModifiedChanged(bool changed)
        {
            base.DocumentModifiedChanged(changed);
            // Only a change to modified, not a reset, marks the open-end list for rebuilding.
            if (changed)
            {
                this.openEndLocationsNeedRefresh = true;
            }
        }

        public override void HandleBeforeExportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            // Templates are exported without file-version info. Otherwise the info is set only
            // when the optional version service is registered.
            if (schDataEvent.GetAsTemplate())
            {
                return;
            }

            var implemented = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<Melnotro.Sch.Interfaces.Core.IImplementedFileVersionInfo>();
            if (implemented != null)
            {
                this.DataObject.SetFileVersionInfo(implemented.ImplementedFileVersionInfo(this.GetSchematicCompabilityDataPredicate));
            }
        }

        /// <summary>
        /// Decides which compatibility entries go into the file-version info. Entries for other
        /// document types are excluded, and all other schematic entries are included. The one
        /// exception is design reuse 2.0, which is included only when the sheet has dissolved reuse
        /// blocks or first-level reuse-block objects.
        /// </summary>
        private bool GetSchematicCompabilityDataPredicate(Melnotro.Sch.Interfaces.Core.CompatibilityData.ICompatibilityData compatibilityData)
        {
            if (compatibilityData.DocumentType != Melnotro.Edp.Interfaces.SchematicInterfaces.FileVersionDocumentType.Schematic)
            {
                return false;
            }

            if (compatibilityData.Guid == Melnotro.Sch.Base.SchematicCompatibilityDataGUIDs.DesignReuse20)
            {
                return this.DataObject.DissolvedReuseBlocks.Any() || SchIterator.GetObjects<IBasicContainer>(this, TLookupDepth.eLookupFirstLevel, SchDataConsts.ReuseBlockObjectsSet).Any();
            }

            return true;
        }

        /// <summary>
        /// Plain flag, set and read only through the two overrides below, with no other effect in
        /// this class.
        /// </summary>
        private bool layer1EngineImportActive;

        public override void SetState_Layer1EngineImportActive(bool value)
        {
            this.layer1EngineImportActive = value;
        }

        public override bool GetState_Layer1EngineImportActive()
        {
            return this.layer1EngineImportActive;
        }
    }
}
