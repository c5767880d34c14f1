/*
 * Applies "Pad" differences from a comparison to a destination PCB board by adding, removing or
 * updating pads. Every handler looks a pad up by its handle, first through the parent object and
 * then in a per-instance map of pads this applier created. Add and update both pass their property
 * values to SetPadProperties, which wraps every write in one BeginModify/EndModify pair and
 * applies the pad stack mode before anything else. The layer-scoped shape, thermal relief and
 * custom-shape setters share one rule: a layer whose ID is 0 means "all layers", and what that
 * covers depends on the pad stack mode. Each handler reports its outcome through LogWithCallback
 * and sets HasModifications when it changes the board.
 */
using TeldeZa.Contracts;
using RT_LoggerInterfaces;
using TeldeZa.Helpers;
using Basic;
using RT_Basic;
using RT_ClientServerInterface;
using RT_Comparison;
using RT_Comparison.Interfaces;
using RT_PCB;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class PadChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Pads registered by HandleAddObject, keyed by handle. The map lives as long as the
        /// applier, so a later difference with the same handle finds the pad even when no parent
        /// object holding it is passed.
        /// </summary>
        Dictionary<string, IPCB_Pad> padsDict = new Dictionary<string, IPCB_Pad>();

        public PadChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            // Exact, case-sensitive comparison, so this applier claims only the object kind "Pad".
            return objectKind == "Pad";
        }

        /// <summary>
        /// The parent lookup is tried first, and the handle map is used only when it yields
        /// nothing. Returns null when neither source knows the handle.
        /// </summary>
        private IPCB_Pad? FindPadByHandle(string handle, object? parentObject = null)
        {
            var result = FindInParent<IPCB_Pad>(handle, parentObject);
            if (result != null)
            {
                return result;
            }

            if (padsDict.TryGetValue(handle, out var pad)) 
            {
                return pad;
            }

            return null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // The handle is both the lookup key and the key stored in padsDict. An empty one is
            // rejected before any primitive is created.
            if (String.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            // If a pad with this handle already exists, it is reused, so a repeated add updates
            // that pad instead of creating a duplicate.
            var pad = FindPadByHandle(changes.GetHandle(), parentObject);
            if (pad == null)
            {
                // A new primitive is created through the client and tied to the destination board
                // before any property is written to it.
                pad = EdpHelper.CreatePrimitive(Client!, TObjectId.ePadObject) as IPCB_Pad;
                pad!.SetState_Board(DestinationBoard);
            }
            // The handle is written even on a reused pad, so later lookups and the padsDict key
            // agree.
            pad!.SetHandle(changes.GetHandle());

            // With no property values, the pad is still registered and reported as added with
            // whatever state it has. SetPadProperties is skipped because it returns false on an
            // empty list.
            var propValues = changes.EnumeratePropertyValues().ToList();
            if (propValues.Any())
            {
                // On failure this returns before the registration steps below, so the pad is
                // neither cached, added to the board nor attached to the parent.
                if (!SetPadProperties(changes, pad, propValues))
                {
                    LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                    return;
                }
            }

            // Registration order: the handle map first, then the board (only if the pad is not on
            // it yet), then the parent's child list.
            padsDict[changes.GetHandle()] = pad;
            EdpHelper.AddPCBObjectIfNotAdded(DestinationBoard, pad);
            CommonHelper.AddChildIfNeeded(parentObject, pad);
            this.HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // No empty-handle check here; the difference fails as "TargetNotFound" whenever the
            // lookup yields nothing.
            var pad = FindPadByHandle(changes.GetHandle(), parentObject);
            if (pad == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }
            // Removes the pad from the board only; the padsDict entry for the handle is left in
            // place.
            DestinationBoard!.RemovePCBObject(pad);
            this.HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var pad = FindPadByHandle(changes.GetHandle(), parentObject);
            if (pad == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Property differences are turned into plain property values, so updates go through
            // the same SetPadProperties path as adds.
            var propValues = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();
            if (propValues.Any())
            {
                if (!SetPadProperties(changes, pad, propValues))
                {
                    LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                    return;
                }
            }
            // This is also reached when the difference carries no property values at all.
            this.HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Sets the shape X size. Layer ID 0 means all layers: in local-stack mode the top, mid and
        /// bottom sizes are written; otherwise every layer the pad defines is written. A nonzero ID
        /// writes only that layer. Example: ID 0, local stack, size 1000 sets top, mid and bottom X
        /// to 1000.
        /// </summary>
        private void SetShapeSizeX(IPCB_Pad pad, TV7_Layer layerV7, int size)
        {
            if (layerV7.ID == 0)
            {
                if (pad.GetState_Mode() == TPadMode.ePadMode_LocalStack)
                {
                    pad.SetState_TopXSize(size);
                    pad.SetState_MidXSize(size);
                    pad.SetState_BotXSize(size);
                }
                else
                {
                    // The layer parameter is reused as the loop variable; each definition layer
                    // the iterator yields gets the same size.
                    var iterator = (pad as IPCB_Pad2).DefinitionLayerIterator();
                    while (iterator.Next())
                    {
                        layerV7 = iterator.Layer();
                        pad.SetState_XStackSizeOnLayer(layerV7, size);
                    }
                }
            } 
            else
            {
                pad.SetState_XStackSizeOnLayer(layerV7, size);
            }
        }

        /// <summary>
        /// Mirrors SetShapeSizeX for the Y size, with the same all-layers rule for a layer ID of 0.
        /// </summary>
        private void SetShapeSizeY(IPCB_Pad pad, TV7_Layer layerV7, int size)
        {
            if (layerV7.ID == 0)
            {
                if (pad.GetState_Mode() == TPadMode.ePadMode_LocalStack)
                {
                    pad.SetState_TopYSize(size);
                    pad.SetState_MidYSize(size);
                    pad.SetState_BotYSize(size);
                }
                else
                {
                    var iterator = (pad as IPCB_Pad2).DefinitionLayerIterator();
                    while (iterator.Next())
                    {
                        layerV7 = iterator.Layer();
                        pad.SetState_YStackSizeOnLayer(layerV7, size);
                    }
                }
            }
            else
            {
                pad.SetState_YStackSizeOnLayer(layerV7, size);
            }
        }

        /// <summary>
        /// Writes the corner radius percentage through the IPCB_Pad3 stack API. The int is narrowed
        /// to byte, so in the default unchecked context values above 255 wrap (300 becomes 44).
        /// Values from 0 to 100 pass unchanged.
        /// </summary>
        private void SetShapeCornerRadius(IPCB_Pad pad, TV7_Layer layerV7, int radiusPercent)
        {
            if (layerV7.ID == 0)
            {
                // Local-stack mode has no dedicated top/mid/bottom corner setters here, so the
                // three stack layers are addressed by converting their layer constants to layer
                // values.
                if (pad.GetState_Mode() == TPadMode.ePadMode_LocalStack)
                {
                    (pad as IPCB_Pad3)!.SetState_StackCRPctOnLayer(EdpHelper.ToV7_Layer(TV6_Layer.eV6_TopLayer), (byte)radiusPercent);
                    (pad as IPCB_Pad3)!.SetState_StackCRPctOnLayer(EdpHelper.ToV7_Layer(TV6_Layer.eV6_MidLayer1), (byte)radiusPercent);
                    (pad as IPCB_Pad3)!.SetState_StackCRPctOnLayer(EdpHelper.ToV7_Layer(TV6_Layer.eV6_BottomLayer), (byte)radiusPercent);
                }
                else
                {
                    // Outside local-stack mode, every layer the pad defines receives the same
                    // percentage.
                    var iterator = (pad as IPCB_Pad2).DefinitionLayerIterator();
                    while (iterator.Next())
                    {
                        layerV7 = iterator.Layer();
                        (pad as IPCB_Pad3)!.SetState_StackCRPctOnLayer(layerV7, (byte)radiusPercent);
                    }
                }
            }
            else
            {
                (pad as IPCB_Pad3)!.SetState_StackCRPctOnLayer(layerV7, (byte)radiusPercent);
            }
        }

        /// <summary>
        /// The value is a comma-separated string: a TShape name first, then an optional
        /// TShapeSubKind. Parse failures are logged and the method returns before touching the pad.
        /// Enum.TryParse is case-sensitive here and also accepts numeric text.
        /// </summary>
        private void SetShapeKind(IPCB_Pad pad, TV7_Layer layerV7, string value, ICMP_ObjectDifference change)
        {
            var values = value.Split(',');
            if (!Enum.TryParse<TShape>(values[0], out var shape))
            {
                LogWithCallback(change, false, "InvalidArgument", $"Cannot parse shape kind {values[0]}");
                return;
            }

            // With no second part, kind keeps its default value, which is used if the shape is
            // eCustomShape.
            TShapeSubKind kind = default;
            if (values.Length > 1 && !Enum.TryParse<TShapeSubKind>(values[1], out kind))
            {
                LogWithCallback(change, false, "InvalidArgument", $"Cannot parse shape sub kind {values[1]}");
                return;
            }

            // The sub kind is applied only on per-layer paths. The local-stack branch sets just
            // the top, mid and bottom shapes.
            if (layerV7.ID == 0)
            {
                if (pad.GetState_Mode() == TPadMode.ePadMode_LocalStack)
                {
                    pad.SetState_TopShape(shape);
                    pad.SetState_MidShape(shape);
                    pad.SetState_BotShape(shape);
                }
                else
                {
                    var iterator = (pad as IPCB_Pad2).DefinitionLayerIterator();
                    while (iterator.Next())
                    {
                        layerV7 = iterator.Layer();
                        pad.SetState_StackShapeOnLayer(layerV7, shape);
                        // The custom shape sub kind is written only for eCustomShape; for any
                        // other shape the parsed sub kind is ignored.
                        if (shape == TShape.eCustomShape)
                        {
                            (pad as IPCB_CustomPadShape)!.SetProperty_CustomShapeKind(layerV7, kind);
                        }
                    }
                }
            }
            else
            {
                pad.SetState_StackShapeOnLayer(layerV7, shape);
                if (shape == TShape.eCustomShape)
                {
                    (pad as IPCB_CustomPadShape)!.SetProperty_CustomShapeKind(layerV7, kind);
                }
            }
        }

        /// <summary>
        /// The region parameter is typed as IPCB_Primitive, so both the region and the arc geometry
        /// properties route through this one method, with the same all-layers rule for a layer ID
        /// of 0.
        /// </summary>
        private void SetCustomPadShape(IPCB_Pad pad, TV7_Layer layerV7, IPCB_Primitive shapeRegion)
        {
            if (layerV7.ID == 0)
            {
                if (pad.GetState_Mode() == TPadMode.ePadMode_LocalStack)
                {
                    (pad as IPCB_CustomPadShape)!.SetProperty_CustomShape(EdpHelper.ToV7_Layer(TV6_Layer.eV6_TopLayer), shapeRegion);
                    (pad as IPCB_CustomPadShape)!.SetProperty_CustomShape(EdpHelper.ToV7_Layer(TV6_Layer.eV6_MidLayer1), shapeRegion);
                    (pad as IPCB_CustomPadShape)!.SetProperty_CustomShape(EdpHelper.ToV7_Layer(TV6_Layer.eV6_BottomLayer), shapeRegion);
                }
                else
                {
                    // Outside local-stack mode, the same geometry object is assigned to every
                    // layer the pad defines.
                    var iterator = (pad as IPCB_Pad2).DefinitionLayerIterator();
                    while (iterator.Next())
                    {
                        layerV7 = iterator.Layer();
                        (pad as IPCB_CustomPadShape)!.SetProperty_CustomShape(layerV7, shapeRegion);
                    }
                }
            }
            else
            {
                (pad as IPCB_CustomPadShape)!.SetProperty_CustomShape(layerV7, shapeRegion);
            }
        }

        /// <summary>
        /// Read-modify-write of the pad's cache record: only SolderMaskBottomExpansion changes, and
        /// the record is written back before the stack object's cache is invalidated.
        /// </summary>
        private void SetSolderMaskBottomExpansion(IPCB_Pad pad, int value)
        {
            var cache = pad.GetState_Cache();
            cache.SolderMaskBottomExpansion = value;
            pad.SetState_Cache(cache);
            (pad as IPCB_StackObject)!.InvalidateCache();
        }

        /// <summary>
        /// A null or empty string counts as a successful parse that yields no region. Otherwise a
        /// new region is created and filled from the JSON string, and the geometry helper's result
        /// becomes the parse result.
        /// </summary>
        private bool TryParseRegionGeometryString(string? s, out IPCB_Region? value)
        {
            if (string.IsNullOrEmpty(s))
            {
                value = null;
                return true;
            }

            // The arc approximation is set before the geometry is loaded from JSON.
            value = EdpHelper.CreatePrimitive(Client!, TObjectId.eRegionObject) as IPCB_Region;
            (value as IPCB_Region2)!.SetState_ArcApproximation(1000);
            return CommonHelper.SetGeometryFromJsonString(value!, Client!, s);
        }

        /// <summary>
        /// Same contract as the region parser: empty input gives success with null, and other input
        /// creates an arc primitive and fills it from JSON.
        /// </summary>
        private bool TryParseArcGeometryString(string? s, out IPCB_Arc? value)
        {
            if (string.IsNullOrEmpty(s))
            {
                value = null;
                return true;
            }

            value = EdpHelper.CreatePrimitive(Client!, TObjectId.eArcObject) as IPCB_Arc;
            return CommonHelper.SetGeometryFromJsonString(value!, Client!, s);
        }

        /// <summary>
        /// Pairs the region geometry parser with the generic per-layer value setter, so each layer
        /// entry is parsed into a region before the callback runs.
        /// </summary>
        protected bool SetLayerCustomPadRegionShapeValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer, IPCB_Region> setCallback)
        {
            return SetLayerValue(changes, propValue, TryParseRegionGeometryString, setCallback);
        }

        /// <summary>
        /// Arc counterpart of SetLayerCustomPadRegionShapeValue.
        /// </summary>
        protected bool SetLayerCustomPadArcShapeValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer, IPCB_Arc> setCallback)
        {
            return SetLayerValue(changes, propValue, TryParseArcGeometryString, setCallback);
        }

        /// <summary>
        /// Reads the counter hole from the property's metadata, not from its value. Empty metadata
        /// returns false before anything is created. Otherwise new parameters are made by the
        /// board's factory, deserialized from the metadata and handed to the callback.
        /// </summary>
        protected bool SetCounterHoleValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<IPCB_CounterHoleParams> setCallback)
        {
            if (setCallback == null)
            {
                throw new ArgumentNullException("Callback not assigned");
            }

            var s = propValue.GetMetadata();
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            var counterHole = (DestinationBoard as IPCB_CounterHoleFactory)!.CreateCounterHoleParams();
            counterHole.Deserialize(s);
            setCallback(counterHole);
            return true;
        }

        /// <summary>
        /// Creates the list on first use through the board factory. Because the lambdas in
        /// SetPadProperties pass the captured local by ref, that local receives the new list, and
        /// top and bottom entries are appended in property order.
        /// </summary>
        private void AddCounterHoleToList(ref IPCB_CounterHoleParamsList? counterHoleList, IPCB_CounterHoleParams counterHole)
        {
            if (counterHoleList == null)
            {
                counterHoleList = (DestinationBoard as IPCB_CounterHoleFactory)!.CreateCounterHoleParamsList();
            }

            counterHoleList.Add(counterHole);
        }

        /// <summary>
        /// Same all-layers rule as the shape setters, except that outside local-stack mode the data
        /// goes to every layer EdpHelper.IterateSignalLayers supplies, not to the pad's definition
        /// layers.
        /// </summary>
        protected void SetThermalRelief(
            IPCB_Pad pad, 
            TV7_Layer layerV7, 
            TPadViaThermalReliefData thermalReliefData)
        {
            var padTr = (pad as IPCB_PolygonThermalRelief)!;

            if (layerV7.ID == 0)
            {
                if (pad.GetState_Mode() == TPadMode.ePadMode_LocalStack)
                {
                    padTr.SetProperty_ThermalReliefData(EdpHelper.ToV7_Layer(TV6_Layer.eV6_TopLayer), thermalReliefData);
                    padTr.SetProperty_ThermalReliefData(EdpHelper.ToV7_Layer(TV6_Layer.eV6_MidLayer1), thermalReliefData);
                    padTr.SetProperty_ThermalReliefData(EdpHelper.ToV7_Layer(TV6_Layer.eV6_BottomLayer), thermalReliefData);
                }
                else
                {
                    EdpHelper.IterateSignalLayers((TV7_Layer layer) =>
                    {
                        padTr.SetProperty_ThermalReliefData(layer, thermalReliefData);
                    });
                }
            }
            else
            {
                padTr.SetProperty_ThermalReliefData(layerV7, thermalReliefData);
            }
        }


        /// <summary>
        /// Applies each property value to the pad and returns true if the base properties or at
        /// least one named property were applied. A setter returning false triggers continue, which
        /// skips the count for that property only and moves to the next one.
        /// </summary>
        private bool SetPadProperties(ICMP_ObjectDifference changes, IPCB_Pad pad, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            // Top and bottom counter holes are gathered here and assigned as one list in the
            // finally block; it stays null, and is not assigned, when neither property is present.
            IPCB_CounterHoleParamsList? counterHoles = null;
            // BeginModify is paired with EndModify in the finally block, so the modify bracket
            // closes on return and on exceptions alike.
            pad.BeginModify();
            try
            {
                // All base properties together count as a single applied change.
                int appliedChanges = SetBaseProperties(changes, pad, propertyValues) ? 1 : 0;

                // must be applied first: shape parameters depend on padstack mode
                var pvList = propertyValues.PutPropertiesAtStart(["PadStack"]);
                // Properties are handled one at a time in the reordered sequence. A failure in one
                // does not stop the others.
                foreach (var propValue in pvList)
                {
                    var name = propValue.GetName();
                    switch (name)
                    {
                        case "Name":
                            pad.SetState_Name(propValue.GetValue());
                            appliedChanges++;
                            break;
                        case "Location":
                            if (!SetLocation(changes, propValue, (int x, int y) => pad.MoveToXY(x, y)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Rotation":
                            if (!SetRotation(changes, propValue, (double value) => pad.SetState_Rotation(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "HoleType":
                            if (!SetEnumValue<TExtendedHoleType>(changes, propValue, (TExtendedHoleType value) => pad.SetState_HoleType(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "HoleWidth":
                            if (!SetCoordValue(changes, propValue, (int value) => pad.SetState_HoleWidth(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Hole.Rotation":
                            if (!SetRotation(changes, propValue, (double value) => pad.SetState_HoleRotation(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Plated":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_Plated(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "PadStack":
                            if (!SetEnumValue<TPadMode>(changes, propValue, (TPadMode value) => pad.SetState_Mode(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Shape.SizeX":
                            if (!SetLayerCoordValue(changes, propValue, (TV7_Layer layer, int value) => SetShapeSizeX(pad, layer, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Shape.SizeY":
                            if (!SetLayerCoordValue(changes, propValue, (TV7_Layer layer, int value) => SetShapeSizeY(pad, layer, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Shape.CornerRadius":
                            if (!SetLayerIntValue(changes, propValue, (TV7_Layer layer, int value) => SetShapeCornerRadius(pad, layer, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Shape.Kind":
                            // The identity parser passes the raw per-layer string through;
                            // SetShapeKind does the parsing and logs its own errors.
                            if (!SetLayerValue(changes, propValue, (string s, out string v) => { v = s; return true; }, (TV7_Layer layer, string value) => SetShapeKind(pad, layer, value, changes)))
                                continue;
                            appliedChanges++;
                            break;
                        case "ThermalRelief":
                            if (!SetLayerThermalReliefValue(changes, propValue, (TV7_Layer layer, TPadViaThermalReliefData value) => SetThermalRelief(pad, layer, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "CustomShapeGeometry":
                            if (!SetLayerCustomPadRegionShapeValue(changes, propValue, (TV7_Layer layer, IPCB_Region value) => SetCustomPadShape(pad, layer, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "CustomShapeArcGeometry":
                            if (!SetLayerCustomPadArcShapeValue(changes, propValue, (TV7_Layer layer, IPCB_Arc value) => SetCustomPadShape(pad, layer, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "CounterHole.Top":
                            // Top counter holes are collected into counterHoles instead of being
                            // set right away, so both sides are assigned together in the finally
                            // block.
                            SetCounterHoleValue(changes, propValue, (IPCB_CounterHoleParams value) => AddCounterHoleToList(ref counterHoles, value));
                            appliedChanges++;
                            break;
                        case "CounterHole.Bottom":
                            // Bottom counter holes go into the same list as top ones, after any
                            // entry added earlier in the loop.
                            SetCounterHoleValue(changes, propValue, (IPCB_CounterHoleParams value) => AddCounterHoleToList(ref counterHoles, value));
                            appliedChanges++;
                            break;
                        case "Hole.Size":
                            if (!SetCoordValue(changes, propValue, (int value) => pad.SetState_HoleSize(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Hole.PositiveTolerance":
                            if (!SetToleranceValue(changes, propValue, (int value) => pad.SetState_HolePositiveTolerance(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Hole.NegativeTolerance":
                            if (!SetToleranceValue(changes, propValue, (int value) => pad.SetState_HoleNegativeTolerance(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Expansion.SolderMaskFromHoleEdge":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_SolderMaskExpansionFromHoleEdge(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "ElectricalType":
                            // Electrical type maps to the daisy-chain style exposed by the
                            // IPCB_Pad3 interface.
                            if (!SetEnumValue<TDaisyChainStyle>(changes, propValue, (TDaisyChainStyle value) => (pad as IPCB_Pad3)!.SetState_DaisyChainStyle(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "PropagationDelay":
                            if (!SetDoubleValue(changes, propValue, (double value) => (pad as IPCB_PrimDelay)!.SetState_PropagationDelay(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "PinPackageLength":
                            if (!SetCoordValue(changes, propValue, (int value) => (pad as IPCB_Pad2)!.SetState_PinPackageLength(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "JumperID":
                            if (!SetIntValue(changes, propValue, (int value) => pad.SetState_JumperID(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "OffsetAllLayers":
                            // Reuses the location parser for an x/y pair and writes the two values
                            // as the pad's all-layer X and Y offsets.
                            if (!SetLocation(changes, propValue, (int x, int y) =>
                            {
                                (pad as IPCB_Pad3)!.SetState_XPadOffsetAllLayers(x);
                                (pad as IPCB_Pad3)!.SetState_YPadOffsetAllLayers(y);
                            }))
                                continue;
                            appliedChanges++;
                            break;
                        case "TestPoint.FabricationTop":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_IsTestPoint_Top(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "TestPoint.FabricationBottom":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_IsTestPoint_Bottom(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "TestPoint.AssemblyTop":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_IsAssyTestPoint_Top(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "TestPoint.AssemblyBottom":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_IsAssyTestPoint_Bottom(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "UseSeparateExpansions":
                            if (!SetBoolValue(changes, propValue, (bool value) => SetUseSeparateExpansions(pad, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "ExpansionSolderMask.Bottom":
                            if (!SetCoordValue(changes, propValue, (int value) => SetSolderMaskBottomExpansion(pad, value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Tented.Top":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_IsTenting_Top(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "Tented.Bottom":
                            if (!SetBoolValue(changes, propValue, (bool value) => pad.SetState_IsTenting_Bottom(value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "DiePad.3DBody":
                            // Die pad data is stored on the board, keyed by the pad's GUID. If the
                            // board does not implement IPCB_DiePadBondInfo, the null-conditional
                            // call does nothing.
                            if (!SetGuidValue(changes, propValue, (Guid value) => (DestinationBoard as IPCB_DiePadBondInfo)?.SetDiePad3DBody(((IPCB_Primitive2)pad).GetGUID(), value)))
                                continue;
                            appliedChanges++;
                            break;
                        case "DiePad.ZCoord":
                            if (!SetCoordValue(changes, propValue, (int value) => (DestinationBoard as IPCB_DiePadBondInfo)?.SetDiePadZCoord(((IPCB_Primitive2)pad).GetGUID(), value)))
                                continue;
                            appliedChanges++;
                            break;
                        // These property names are accepted silently: no write, no log, and no
                        // count.
                        case "UniqueId":
                        case "IsKeepOut":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "Expansion.PasteMask":
                        case "IsKeepOutForVia":
                        case "Expansion.PasteMask.Mode":
                        case "Net":
                        case "Layer":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                            break;
                        default:
                            // An unknown property is logged as not implemented, but the loop goes
                            // on and the result depends only on the other properties.
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // Example: if only Name and an unparsable Location arrive and the base properties
                // apply nothing, the count is 1 and the result is true.
                return appliedChanges > 0;
            }
            finally
            {
                // The collected counter holes are assigned before EndModify, on normal return and
                // on the exception path. When no counter hole property was present, the pad's
                // counter holes are left unchanged.
                if (counterHoles != null)
                {
                    (pad as IPCB_Pad3)!.SetProperty_CounterHoles(counterHoles);
                }
                pad.EndModify();
            }    
        }


    }
}
