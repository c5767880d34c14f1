/*
 * Collects stackup, substack, layer and via-span differences as ApplyChanges is called, and
 * applies them to the board's LSM document in one batch when Flush runs. InitIfNeeded binds the
 * document, its editors and the stackup, and every handler shares these fields. Flush sorts the
 * queue by object kind (substacks, then layers, then via spans, then the stackup). Within one kind
 * it sorts by change kind and then by index or position. It then sends each change to a Handle*
 * method, which finds or creates the target, writes properties through a Set*Properties switch,
 * sets HasModifications and logs the outcome. removedSubstacks carries substack deletions forward
 * so that later layer removals in deleted substacks pass silently, and one ApplyToPcb call at the
 * end writes everything back.
 */
using Melnotro.ApiUtils;
using TeldeZa.Contracts;
using TeldeZa.Extensions;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class LsmChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Obtained from the destination PCB in InitIfNeeded. Every LsmHelper lookup in the
        /// handlers goes through this document, so the handlers depend on a prior successful
        /// InitIfNeeded.
        /// </summary>
        Rt_LayerStackManager.Interfaces.ILayerStackDocument lsmDoc;
        Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor lsmLayerEditor;
        Rt_LayerStackManager.Interfaces.ILsmSdkLayerStackEditor lsmLayerStackEditor;
        Rt_LayerStackManager.Interfaces.ILsmSdkViaSpanEditor lsmViaSpanEditor;
        Rt_LayerStackManager.Interfaces.ILsmSdkStackup lsmStackup;

        /// <summary>
        /// Filled by ApplyChanges and consumed by Flush. It is only reordered in place by
        /// SortChangesToApply and is emptied at the end of each Flush.
        /// </summary>
        List<ICMP_ObjectDifference> changesToApply = [];

        /// <summary>
        /// Идентификаторы удаленных подстэков
        /// </summary>
        HashSet<string> removedSubstacks = [];

        public LsmChangesApplier(RT_ClientServerInterface.IClient client, RT_LoggerInterfaces.ILogger? logger = null) : base(client, logger) { }

        /// <summary>
        /// Only these four kind strings enter the queue. ApplyChanges drops anything else without
        /// logging, and Flush's switch dispatches on the same four strings.
        /// </summary>
        public override bool IsSupportedObjectKind(string objectKind) => objectKind == "ViaSpan" || objectKind == "Layer" ||
            objectKind == "Substack" || objectKind == "Stackup";

        public override void ApplyChanges(RT_PCB.IPCB_Board destBoard, ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // Unsupported kinds return before InitIfNeeded, so they never cause the LSM document
            // to be loaded.
            if (!IsSupportedObjectKind(changes.GetObjectKind())) return;

            InitIfNeeded(destBoard);
            // Nothing is edited here; the change waits in the queue until Flush, and parentObject
            // is not used.
            changesToApply.Add(changes);
        }

        public override bool InitIfNeeded(RT_PCB.IPCB_Board destBoard)
        {
            // When the base initialization returns false, the LSM fields keep their current values
            // and false is passed on. Only a true result re-reads the document, its editors and
            // the stackup.
            if (!base.InitIfNeeded(destBoard)) return false;

            // A PCB without an LSM document raises an exception instead of returning false, so the
            // failure surfaces from the ApplyChanges call that triggered initialization.
            lsmDoc = LsmHelper.GetLsmDocumentFromPcb(Client, DestinationBoard) ?? throw new System.Exception($"Cannot get LSM document from PCB \"{destBoard.GetState_FileName()}\"");
            // Each editor is fetched from a fresh GetDocumentEditor call and cached in its own
            // field. Layer, substack and via-span handlers each use only their matching editor.
            lsmLayerEditor = lsmDoc.GetDocumentEditor().GetLayerEditor();
            lsmLayerStackEditor = lsmDoc.GetDocumentEditor().GetLayerStackEditor();
            lsmViaSpanEditor = lsmDoc.GetDocumentEditor().GetViaSpanEditor();

            // Cached once per initialization. HandleUpdateStackup additionally requires this
            // object to implement ILsmSdkStackup2 before any property can be written.
            lsmStackup = lsmDoc.GetState_Stackup();

            return true;
        }

        void HandleUpdateStackup(ICMP_ObjectDifference changes)
        {
            // The setters used below exist only on ILsmSdkStackup2. Without that interface the
            // change is logged as TargetNotFound and HasModifications stays untouched.
            if (lsmStackup is not Rt_LayerStackManager.Interfaces.ILsmSdkStackup2 lsmStackup2)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot update {changes.GetName()} because interface ILsmSdkStackup2 was not found");
                return;
            }

            // Only the properties that differ are converted to values, so stackup settings that
            // did not change are not rewritten.
            var propertyValues = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
            // The returned flag is not consulted here. Once the interface check passes,
            // HasModifications is set and success is logged, while unknown property names are
            // reported separately by the default branch.
            SetStackupProperties(changes, lsmStackup2, propertyValues);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"{changes.GetName()} updated");
        }

        /// <summary>
        /// Устанавливает свойства для стека
        /// </summary>
        /// <returns>
        /// Возвращает False, если не удалось установить значения свойств
        /// </returns>
        bool SetStackupProperties(ICMP_ObjectDifference changes, Rt_LayerStackManager.Interfaces.ILsmSdkStackup2 stackup,
            IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list counts as success. A non-empty list in which nothing could be applied
            // returns false instead.
            if (!propertyValues.Any()) return true;

            int successfullyAppliedPropsCount = 0;
            // Each property is handled independently. A failed conversion takes the continue path
            // and is simply not counted, and the loop goes on with the next property.
            foreach (var propertyValue in propertyValues)
            {
                string name = propertyValue.GetName();

                switch (name)
                {
                    case "CopperResistivity":
                        // stackup.CopperResistance
                        if (!SetDoubleValue(changes, propertyValue, value => stackup.SetState_CopperResistance(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "ViaPlatingThickness":
                        // stackup.ViaPlatingThickness
                        if (!SetDoubleValue(changes, propertyValue, value => stackup.SetState_ViaPlatingThickness_mil(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "AmbientTemperature":
                        // stackup.AmbientTemperature
                        if (!SetDoubleValue(changes, propertyValue, value => stackup.SetState_AmbientTemperature(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "TemperatureRise":
                        // stackup.TemperatureRise
                        if (!SetDoubleValue(changes, propertyValue, value => stackup.SetState_TemperatureRise(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    // The roughness model arrives as the PCB enum TRoughnessModelType. It is
                    // converted to the SDK's TLsmSdkRoughnessModelType through
                    // CommonHelper.ConvertEnum before the setter is called.
                    case "Roughness.ModelType":
                        // stackup.RoughnessModel
                        if (!SetEnumValue(changes, propertyValue, (RT_PCB.TRoughnessModelType value) => lsmStackup.SetState_RoughnessModelType(
                            CommonHelper.ConvertEnum<RT_PCB.TRoughnessModelType, Rt_LayerStackManager.Interfaces.TLsmSdkRoughnessModelType>(
                                value,
                                "RoughnessModel",
                                "LsmTLRoughnessModel"))
                            )) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "SurfaceRoughness":
                        // stackup.RoughnessFactorModelSR_mm
                        if (!SetDoubleValue(changes, propertyValue, value => lsmStackup.SetState_RoughnessFactorModelSR_mm(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "RoughnessFactor":
                        // stackup.RoughnessFactorModelRF
                        if (!SetDoubleValue(changes, propertyValue, value => lsmStackup.SetState_RoughnessFactorModelRFPercent(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    // An unknown name is logged as NotImplemented but does not stop the loop, so
                    // the remaining properties of the same change are still applied.
                    default:
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }
            // True as soon as at least one property was applied. For example, three properties
            // where one fails to convert and one is unknown still give a count of 1 and return
            // true.
            return successfullyAppliedPropsCount > 0;
        }

        void HandleAddSubstack(ICMP_ObjectDifference changes)
        {
            // The Index property is required for insertion. GetSubstackIndex returns -1 when it is
            // missing, and that is the only case rejected here.
            int substackIdx = GetSubstackIndex(changes);
            if (substackIdx < 0)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot add substack \"{changes.GetName()}\" because necessary property \"Index\" not found");
                return;
            }

            string newId = changes.GetHandle();
            List<Rt_LayerStackManager.Interfaces.ILsmSdkLayerStack> layerStacks = LsmHelper.GetLayerStacks(lsmDoc).ToList();
            bool insertBefore = true;
            // An index past the end becomes "insert after the last stack". With 3 stacks and index
            // 5, the index becomes 2 and insertBefore becomes false. With no stacks at all, the
            // index becomes -1 and the neighbour below is null.
            if (substackIdx >= layerStacks.Count)
            {
                substackIdx = layerStacks.Count - 1;
                insertBefore = false;
            }
            Rt_LayerStackManager.Interfaces.ILsmSdkLayerStack? neighbourStack = substackIdx >= 0 ? layerStacks[substackIdx] : null;

            // The change handle is passed as the new stack's id. This lets later
            // FindSubstackByGuid lookups and the substack part of layer handles match the inserted
            // stack.
            var insertedSubstack = lsmLayerStackEditor.InsertDefaultStack(
                neighbourStack?.GetState_Id(),
                insertBefore,
                newId);
            if (insertedSubstack == null)
            {
                LogWithCallback(changes, false, "UnknownError",
                    $"Cannot add substack \"{changes.GetName()}\" for some unknown reason");
                return;
            }

            insertedSubstack.SetState_Name(changes.GetName());
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // allowMoveSubstack is false because Index already decided where the stack was
            // inserted, so that property is skipped instead of moving the stack again.
            SetSubstackProperties(changes, insertedSubstack, propertyValues, false);
            // Every layer of the freshly inserted default stack starts disabled. HandleAddLayer,
            // which Flush runs after all substack changes, enables the layers whose handle names
            // this substack.
            foreach (var layer in LsmHelper.GetLayers(insertedSubstack))
            {
                layer.SetState_IsEnabled(false);
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Substack \"{changes.GetName()}\" added");
        }

        void HandleRemoveSubstack(ICMP_ObjectDifference changes)
        {
            var substack = LsmHelper.FindSubstackByGuid(lsmDoc, changes.GetHandle());
            if (substack == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot remove substack \"{changes.GetName()}\" because it was not found");
                return;
            }
            // The id is stored in upper case before deletion. IsLayerInRemovedSubstack upper-cases
            // its input too, so later layer removals in this substack match regardless of letter
            // case.
            removedSubstacks.Add(substack.GetState_Id().ToUpper());
            lsmLayerStackEditor.DeleteStack(substack.GetState_Id());

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Substack \"{changes.GetName()}\" removed");
        }

        void HandleUpdateSubstack(ICMP_ObjectDifference changes)
        {
            var substack = LsmHelper.FindSubstackByGuid(lsmDoc, changes.GetHandle());
            if (substack == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot update substack \"{changes.GetName()}\" because it was not found");
                return;
            }
            var propertyValues = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
            // allowMoveSubstack is true here, so an Index difference moves the existing stack
            // through SetSubstackPosition.
            SetSubstackProperties(changes, substack, propertyValues, true);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Substack \"{changes.GetName()}\" updated");
        }

        void HandleAddLayer(ICMP_ObjectDifference changes)
        {
            // All property values are used, not just differences, because a newly added layer
            // needs every property written.
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // CommonHelper.SplitGuid splits the layer handle: the first part is taken as the
            // substack id (GetLayerSubstackId) and the second as the layer id.
            string layerId = GetLayerId(changes.GetHandle());

            // A layer part that does not parse as a GUID leaves layerId null. The lookup below
            // then runs with null, and InsertDefaultLayer receives no explicit id.
            if (!Guid.TryParse(layerId, out _)) layerId = null; // Для innerLayers*.Value

            var mainLayerStack = LsmHelper.GetMainLayerStack(lsmDoc);

            // The lookup is done in the main layer stack. If a layer with this id already exists
            // there, no new layer is inserted and only the per-substack steps after this block
            // run.
            var newLayer = LsmHelper.FindLayerByGuid(mainLayerStack, layerId);
            if (newLayer == null)
            {
                int layerPosInStack = GetLayerPositionInStack(changes);
                if (layerPosInStack < 0)
                {
                    LogWithCallback(changes, false, "TargetNotFound",
                        $"Cannot add layer \"{changes.GetName()}\" because necessary property \"PositionInStack\" not found");
                    return;
                }

                var mainStackLayers = LsmHelper.GetLayers(mainLayerStack).ToList();
                // A position equal to the layer count is accepted and means appending. Only
                // positions beyond the count are rejected.
                if (layerPosInStack > mainStackLayers.Count)
                {
                    LogWithCallback(changes, false, "NotApplicable",
                        $"Cannot add layer \"{changes.GetName()}\" because it has wrong stack position {layerPosInStack}");
                    return;
                }

                var layerPropType = DiffHelper.FindPropertyByName(propertyValues, "LayerType");
                if (layerPropType == null)
                {
                    LogWithCallback(changes, false, "TargetNotFound",
                        $"Cannot add layer \"{changes.GetName()}\" because necessary property \"LayerType\" not found");
                    return;
                }

                // The layer type comes from the property's metadata, which must parse as a GUID.
                // The property's display value is not used.
                if (!Guid.TryParse(layerPropType.GetMetadata(), out var layerType))
                {
                    LogWithCallback(changes, false, "TargetNotFound",
                        $"Cannot add layer \"{changes.GetName()}\" because property \"LayerType\" does not contain type GUID");
                    return;
                }

                // Вставляем перед слоем на этой позиции, а если позиция за концом стэка - после последнего слоя
                bool before = layerPosInStack < mainStackLayers.Count;
                // For example, with 4 layers, position 4 gives before = false and neighbour index
                // 3, the last layer. With an empty stack and position 0, before is false, the
                // neighbour index is -1 and the neighbour is null.
                var neighbourPosition = before ? layerPosInStack : layerPosInStack - 1;
                var neighbourLayer = neighbourPosition >= 0 ? mainStackLayers[neighbourPosition] : null;

                newLayer = lsmLayerEditor.InsertDefaultLayer(
                    layerType.ToString(),
                    mainLayerStack.GetState_Id(),
                    neighbourLayer?.GetState_Id(),
                    before,
                    layerId) as Rt_LayerStackManager.Interfaces.ILsmSdkLayer2;
                if (newLayer == null)
                {
                    LogWithCallback(changes, false, "UnknownError",
                        $"Cannot add layer \"{changes.GetName()}\" for some unknown reason");

                    return;
                }
                // The new layer is disabled first. The loop below turns it on only in the substack
                // named by the handle.
                newLayer.SetState_IsEnabled(false);
            }

            string layerSubstackId = GetLayerSubstackId(changes.GetHandle());
            // Every substack holding a layer with this id is visited. Properties are written to
            // each copy, but IsEnabled is switched on only where the substack id matches, compared
            // with SameText.
            foreach (var substack in LsmHelper.GetLayerStacks(lsmDoc))
            {
                var layer = LsmHelper.FindLayerByGuid(substack, newLayer.GetState_Id());
                if (layer != null)
                {
                    if (TeldeZa.Helpers.CommonHelper.SameText(substack.GetState_Id(), layerSubstackId))
                    {
                        layer.SetState_IsEnabled(true);
                    }
                    // allowMoveLayer is false because PositionInStack was already used for
                    // insertion and must not trigger a move.
                    SetLayerProperties(changes, layer, propertyValues, false);
                }
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Layer \"{changes.GetName()}\" added");
        }

        void HandleRemoveLayer(ICMP_ObjectDifference changes)
        {
            // FindLayerById needs a two-part handle whose second part is either a layer GUID or a
            // name in braces.
            var layerToDelete = FindLayerById(changes.GetHandle());
            if (layerToDelete == null)
            {
                // This path returns without logging and without setting HasModifications, for
                // layers whose substack was deleted earlier in the same Flush.
                if (IsLayerInRemovedSubstack(changes.GetHandle()))
                {
                    // Ничего не делать, т.к. стэк подстэк содержащий удалённе слои уже удалён
                    return;
                }

                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot remove layer \"{changes.GetName()}\" because it was not found");
                return;
            }
            var parentStack = layerToDelete.GetState_ParentStack();
            if (parentStack == null) return; // cannot delete layers inside innerlayers
            if (parentStack.GetState_Type() == RT_PCB.TLayerStackType.eBoardLayerStack)
            {
                // DeleteLayer needs both the layer id and the id of the stack it is removed from.
                lsmLayerEditor.DeleteLayer(layerToDelete.GetState_Id(), parentStack.GetState_Id());
            }
            else
            {
                // Layers inside biscoff and sheet cannot be deleted, just disable them
                layerToDelete.SetState_IsEnabled(false);
            };

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Layer \"{changes.GetName()}\" removed");
        }

        void HandleUpdateLayer(ICMP_ObjectDifference changes)
        {
            var layer = FindLayerById(changes.GetHandle());
            if (layer == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot update layer \"{changes.GetName()}\" because it was not found");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
            // allowMoveLayer is true, so a PositionInStack difference moves the layer through
            // SetLayerStackPosition.
            SetLayerProperties(changes, layer, propertyValues, true);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Layer \"{changes.GetName()}\" updated");
        }

        void HandleAddViaSpan(ICMP_ObjectDifference changes)
        {
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // A via span that already has this handle is reused and only receives the property
            // writes, so an Added change for an existing span does not create a duplicate.
            var viaSpan = FindViaSpanByHandle(changes.GetHandle());
            if (viaSpan == null)
            {
                var viaTypePropValue = DiffHelper.FindPropertyByName(propertyValues, "ViaType");
                if (viaTypePropValue == null)
                {
                    LogWithCallback(changes, false, "TargetNotFound",
                        $"Cannot add via span \"{changes.GetName()}\" because necessary property \"ViaType\" not found");
                    return;
                }

                // StackId is optional. When it is absent, null is passed to InsertDefaultViaSpan.
                string? stackId = DiffHelper.FindPropertyByName(propertyValues, "StackId")?.GetValue();

                // ThruVia is the fallback type. The lambda overwrites it only if SetEnumValue
                // converts the value, and the result of that call is not checked.
                var viaType = Rt_LayerStackManager.Interfaces.TLsmSdkViaSpanType.LsmViaSpanType_ThruVia;
                SetEnumValue(changes, viaTypePropValue, (Rt_LayerStackManager.Interfaces.TLsmSdkViaSpanType value) => viaType = value);

                viaSpan = lsmViaSpanEditor.InsertDefaultViaSpan(viaType, stackId);
                if (viaSpan == null)
                {
                    LogWithCallback(changes, false, "UnknownError",
                        $"Cannot add via span \"{changes.GetName()}\" for some unknown reason");
                    return;
                }
            }
            // The full property set is applied after creation. ViaType is written again here, and
            // StackId is skipped by SetViaSpanProperties.
            SetViaSpanProperties(changes, viaSpan, propertyValues);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Via span \"{changes.GetName()}\" added");
        }

        void HandleRemoveViaSpan(ICMP_ObjectDifference changes)
        {
            var viaSpan = FindViaSpanByHandle(changes.GetHandle());
            if (viaSpan == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot remove via span \"{changes.GetName()}\" because it was not found");
                return;
            }
            // The stack id is read from the found span itself, because DeleteViaSpan needs both
            // ids.
            lsmViaSpanEditor.DeleteViaSpan(viaSpan.GetState_Id(), viaSpan.GetState_StackId());

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Via span \"{changes.GetName()}\" removed");
        }

        void HandleUpdateViaSpan(ICMP_ObjectDifference changes)
        {
            var viaSpan = FindViaSpanByHandle(changes.GetHandle());
            if (viaSpan == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot update via span \"{changes.GetName()}\" because it was not found");
                return;
            }
            var propertyValues = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
            SetViaSpanProperties(changes, viaSpan, propertyValues);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"Via span \"{changes.GetName()}\" updated");
        }

        void SetViaSpanMirrored(Rt_LayerStackManager.Interfaces.ILsmSdkViaSpan viaSpan, bool isMirrored)
        {
            // Returns without changes when the span is already in the requested state, so the main
            // stack's symmetry is left alone.
            if (viaSpan.GetState_IsSymmetric() == isMirrored) return;

            // Turning mirroring on first makes the main layer stack symmetric again, after Flush
            // switched it off. Turning mirroring off never changes the main stack.
            if (isMirrored)
            {
                var parentStack = LsmHelper.GetMainLayerStack(lsmDoc);
                parentStack.SetState_IsSymmetric(true);
            }
            viaSpan.SetState_IsSymmetric(isMirrored);
        }

        bool SetViaSpanProperties(ICMP_ObjectDifference changes, Rt_LayerStackManager.Interfaces.ILsmSdkViaSpan viaSpan, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any()) return true;

            int successfullyAppliedPropsCount = 0;
            var sortedPropValues = CommonHelper.PutPropertiesAtEnd(propertyValues, ["Mirrored"]); // mirrored at end because it requires other properties to be set before
            foreach (var propertyValue in sortedPropValues)
            {
                switch (propertyValue.GetName())
                {
                    case "AutoName":
                        // viaSpan.AutoName
                        viaSpan.SetState_AutoName(propertyValue.GetValue());
                        successfullyAppliedPropsCount++;
                        break;
                    case "ViaType":
                        // viaSpan.Type
                        if (!SetEnumValue(changes, propertyValue, (Rt_LayerStackManager.Interfaces.TLsmSdkViaSpanType value) => viaSpan.SetState_Type(value)))
                            continue;
                        successfullyAppliedPropsCount++;
                        break;
                    // Start and end layers are set from the property's metadata, which holds the
                    // layer id, not from the display value.
                    case "StartLayer":
                        // viaSpan.StartLayerId
                        viaSpan.SetState_StartLayerId(propertyValue.GetMetadata());
                        successfullyAppliedPropsCount++;
                        break;
                    case "EndLayer":
                        // viaSpan.StopLayerId
                        viaSpan.SetState_StopLayerId(propertyValue.GetMetadata());
                        successfullyAppliedPropsCount++;
                        break;
                    case "Mirrored":
                        // viaSpan.IsSymmetric
                        if (!SetBoolValue(changes, propertyValue, (value) => SetViaSpanMirrored(viaSpan, value)))
                            continue;
                        successfullyAppliedPropsCount++;
                        break;
                    // StackId is consumed only by HandleAddViaSpan. Here it is neither counted nor
                    // logged as NotImplemented.
                    case "StackId":
                        // Work only when adding new ViaSpan
                        // Ignore error
                        break;
                    default:
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }
            // True when at least one via-span property was written. An update made only of StackId
            // therefore returns false.
            return successfullyAppliedPropsCount > 0;
        }

        /// <summary>
        /// Устанавливает свойства для слоя в стэкапе
        /// </summary>
        /// <returns>
        /// Возвращает False, если не удалось установить значения свойств
        /// </returns>
        bool SetLayerProperties(ICMP_ObjectDifference changes, Rt_LayerStackManager.Interfaces.ILsmSdkLayer2 layer, 
            IEnumerable<ICMP_PropertyValue> propertyValues, bool allowMoveLayer)
        {
            if (!propertyValues.Any()) return true;

            int successfullyAppliedPropsCount = 0;
            var sortedPropValues = CommonHelper.PutPropertiesAtEnd(propertyValues, ["Thickness"]); // thickness at end because it requires permittivity to be set before
            foreach (var propertyValue in sortedPropValues)
            {
                string name = propertyValue.GetName();

                switch (name)
                {
                    case "Name":
                        // layer.Name
                        layer.SetState_Name(propertyValue.GetValue());
                        successfullyAppliedPropsCount++;
                        break;
                    // When moves are not allowed, PositionInStack is skipped and not counted.
                    case "PositionInStack":
                        if (!allowMoveLayer) continue;
                        if (!SetIntValue(changes, propertyValue, (value) => SetLayerStackPosition(layer, value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "Thickness":
                        // layer.ThicknessValue
                        if (!SetLsmLengthValue(changes, propertyValue, value => layer.SetState_Thickness(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "Material":
                        // layer.MaterialName
                        layer.SetState_MaterialName(propertyValue.GetValue());
                        successfullyAppliedPropsCount++;
                        break;
                    case "DielectricConstant":
                        // layer.DielectricConstant
                        if (!SetLsmNullableDoubleValue(changes, propertyValue, value => layer.SetState_DielectricConstant(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "LossTangent":
                        // layer.LossTangent
                        if (!SetLsmNullableDoubleValue(changes, propertyValue, value => layer.SetState_LossTangent(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "Weight":
                        // layer.Weight
                        if (!SetLsmMassValue(changes, propertyValue, value => layer.SetState_Weight(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    // LayerType only selects the type at insertion in HandleAddLayer. Here it is
                    // ignored, with no count and no log.
                    case "LayerType":
                        // Work only when adding new layer
                        break;
                    default:
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }
            return successfullyAppliedPropsCount > 0;
        }

        bool SetLayerStackPosition(Rt_LayerStackManager.Interfaces.ILsmSdkLayer2 layer, int newStackPos)
        {
            var layerParentStack = layer.GetState_ParentStack();
            // Only layers whose parent is a board layer stack can be moved. Any other parent, or
            // none, returns false without changes.
            if (layerParentStack == null || layerParentStack.GetState_Type() != RT_PCB.TLayerStackType.eBoardLayerStack) return false;

            var mainStackLayers = LsmHelper.GetLayers(layerParentStack).ToList();
            // Targets at or beyond the layer count are rejected. This differs from insertion in
            // HandleAddLayer, which accepts position == count.
            if (newStackPos >= mainStackLayers.Count) return false;

            // Ids are compared with ==, so the letter case must match exactly, unlike the SameText
            // comparison in HandleAddLayer.
            var layerWithIndex = mainStackLayers.FindIndex(l => l.GetState_Id() == layer.GetState_Id());
            if (layerWithIndex < 0 || layerWithIndex == newStackPos) return false;

            var neighbourLayer = mainStackLayers[newStackPos];
            // The layer is placed before the layer currently at the target position when moving up,
            // and after it when moving down.
            lsmLayerEditor.MoveLayer(layer.GetState_Id(), layerParentStack.GetState_Id(), neighbourLayer.GetState_Id(), layerWithIndex > newStackPos);
            // Example: moving the layer at index 1 to position 3 gives 1 > 3 = false, so it goes
            // after the layer at 3. Moving from 3 to 1 places it before the layer at 1.
            return true;
        }

        Rt_LayerStackManager.Interfaces.ILsmSdkLayer2? FindLayerById(string fullLayerId)
        {
            // The handle must split into exactly two parts, a substack id and then a layer part.
            // Any other count, or a null result, returns null.
            var guids = CommonHelper.SplitGuid(fullLayerId);
            if (guids == null || guids.Length != 2) return null;

            bool isGuid = Guid.TryParse(guids[1], out _);

            // When the second part is a GUID, the layer is looked up by substack id and layer id.
            if (isGuid)
                return LsmHelper.FindLayerByGuid(lsmDoc, guids[0], guids[1]);

            // innerLayer01.Name={Bottom Layer}
            // strip curly braces
            return LsmHelper.FindLayerByName(lsmDoc, guids[0], guids[1].Substring(1, guids[1].Length - 2));
        }

        string? GetLayerId(string? fullLayerId)
        {
            if (string.IsNullOrEmpty(fullLayerId)) return null;

            var guids = CommonHelper.SplitGuid(fullLayerId);
            // Fewer than two parts yields null. Extra parts beyond the second are ignored here,
            // whereas FindLayerById rejects them.
            if (guids.Length < 2) return null;

            return guids[1];
        }

        string? GetLayerSubstackId(string? fullLayerId)
        {
            if (string.IsNullOrEmpty(fullLayerId)) return null;

            var guids = CommonHelper.SplitGuid(fullLayerId);
            if (guids.Length < 1) return null;

            // Returns the first part of the split handle, which HandleAddLayer compares against
            // substack ids and IsLayerInRemovedSubstack checks against removedSubstacks.
            return guids[0];
        }

        bool IsLayerInRemovedSubstack(string? fullLayerId)
        {
            string? substackId = GetLayerSubstackId(fullLayerId);
            if (string.IsNullOrEmpty(substackId)) return false;
            // The id is upper-cased to match the form in which HandleRemoveSubstack stored it.
            return removedSubstacks.Contains(substackId.ToUpper());
        }

        Rt_LayerStackManager.Interfaces.ILsmSdkViaSpan? FindViaSpanByHandle(string viaSpanHandle)
        {
            // Scans all via spans and computes each one's handle with PcbHandles.GetHandle. The
            // first exact string match is returned, and null comes back when none matches.
            return LsmHelper.GetViaSpans(lsmDoc, v => PcbHandles.GetHandle(v) == viaSpanHandle).FirstOrDefault();
        }

        bool SetSubstackProperties(ICMP_ObjectDifference changes, Rt_LayerStackManager.Interfaces.ILsmSdkLayerStack substack,
            IEnumerable<ICMP_PropertyValue> propertyValues, bool allowMoveSubstack)
        {
            if (!propertyValues.Any()) return true;

            int successfullyAppliedPropsCount = 0;
            foreach (var propertyValue in propertyValues)
            {
                switch (propertyValue.GetName())
                {
                    case "Name":
                        // stack.Name
                        substack.SetState_Name(propertyValue.GetValue());
                        successfullyAppliedPropsCount++;
                        break;
                    case "Index":
                        // During substack insertion, Index has already positioned the stack, so it
                        // is skipped here and not counted.
                        if (!allowMoveSubstack) continue;

                        // substack.Position
                        if (!SetIntValue(changes, propertyValue, (value) => SetSubstackPosition(substack, value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    case "IsFlex":
                        // substack.IsFlex
                        if (!SetBoolValue(changes, propertyValue, value => substack.SetState_IsFlex(value))) continue;
                        successfullyAppliedPropsCount++;
                        break;
                    default:
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }
            return successfullyAppliedPropsCount > 0;
        }

        void SetSubstackPosition(Rt_LayerStackManager.Interfaces.ILsmSdkLayerStack substack, int newStackPos)
        {
            var layerStacks = LsmHelper.GetLayerStacks(lsmDoc).ToList();
            bool insertBefore = true;
            // Clamps the target the same way HandleAddSubstack does. With 4 stacks and a target of
            // 9, the target becomes 3.
            if (newStackPos >= layerStacks.Count)
            {
                newStackPos = layerStacks.Count - 1;
                insertBefore = false;
            }

            int substackIdx = layerStacks.FindIndex(ls => ls.GetState_Id() == substack.GetState_Id());
            // An unknown stack, or a stack already at the target index, causes no move.
            if (substackIdx < 0 || substackIdx == newStackPos) return;

            // The direction depends only on where the stack currently is. Moving up places it
            // before the stack at the target, and moving down places it after that stack. Example:
            // from 0 to clamped 3, 0 > 3 is false, so it goes after the last stack.
            insertBefore = substackIdx > newStackPos;
            var neighbourStack = layerStacks[newStackPos];
            lsmLayerStackEditor.MoveStack(substack.GetState_Id(), neighbourStack.GetState_Id(), insertBefore);
            return;
        }

        /// <summary>
        /// Пытается найти в представление изменения свойство с указанным именем, преобразует его в зависимости от типа запрашиваемой переменной и возвращает
        /// </summary>
        /// <returns>
        /// Возвращает False, если свойство не найдено
        /// </returns>
        bool GetLsmPropertyValue<T>(ICMP_ObjectDifference change, string propName, out T value)
        {
            // value stays at its default when the property is missing, and the method returns
            // false.
            value = default;

            var prop = DiffHelper.FindPropertyByName(change, propName);
            if (prop == null) return false;

            // Only the property's presence is checked. Its raw string value is converted with
            // LsmHelper.GetValueFromString for the requested type.
            value = LsmHelper.GetValueFromString<T>(prop.GetValue());
            return true;
        }

        int GetLayerPositionInStack(ICMP_ObjectDifference change)
        {
            // -1 marks a missing PositionInStack. HandleAddLayer rejects it, and in sorting it
            // places the change ahead of those that have a position.
            if (GetLsmPropertyValue(change, "PositionInStack", out int viaPos))
                return viaPos;
            return -1;
        }

        int GetViaSpanPositionInStack(ICMP_ObjectDifference change)
        {
            // -1 marks a missing StartLayerPosition and is used only as a sort key for via-span
            // changes.
            if (GetLsmPropertyValue(change, "StartLayerPosition", out int viaPos))
                return viaPos;
            return -1;
        }

        int GetSubstackIndex(ICMP_ObjectDifference change)
        {
            // -1 marks a missing Index. HandleAddSubstack rejects it, and in sorting it places the
            // change first.
            if (GetLsmPropertyValue(change, "Index", out int index))
                return index;
            return -1;
        }

        bool GetSubstackIsMain(ICMP_ObjectDifference change)
        {
            if (GetLsmPropertyValue(change, "IsMain", out bool val))
                return val;
            return false;
        }

        int GetObjectKindPriority(ICMP_ObjectDifference diff)
        {
            // These values form the first sort key. Stackup, the only other queued kind, gets 100
            // and is therefore applied after all via spans.
            switch (diff.GetObjectKind())
            {
                case "Substack": return 0;
                case "Layer": return 1;
                case "ViaSpan": return 2;
                default: return 100;
            }
        }

        void SortChangesToApply()
        {
            // Сначала применяем изменения к подстэкам, затем к слоям
            changesToApply.Sort((c1, c2) =>
            {
                // The first key is object kind, so every substack change precedes every layer
                // change. This is what lets removedSubstacks and newly inserted stacks be seen by
                // the layer handlers.
                int c1Priority = GetObjectKindPriority(c1);
                int c2Priority = GetObjectKindPriority(c2);
                int compareResult = c1Priority.CompareTo(c2Priority);
                if (compareResult != 0) return compareResult;

                // The second key is the change kind priority supplied by CommonHelper, applied
                // within one object kind.
                c1Priority = CommonHelper.GetChangeKindPriority(c1);
                c2Priority = CommonHelper.GetChangeKindPriority(c2);
                compareResult = c1Priority.CompareTo(c2Priority);
                if (compareResult != 0) return compareResult;

                // Switching on c1 alone is enough, because equal kind priorities mean c2 has the
                // same kind. Stackup falls through with equal priorities and compares as equal.
                switch (c1.GetObjectKind())
                {
                    case "Substack":
                        c1Priority = GetSubstackIndex(c1);
                        c2Priority = GetSubstackIndex(c2);
                        break;
                    case "Layer":
                        c1Priority = GetLayerPositionInStack(c1);
                        c2Priority = GetLayerPositionInStack(c2);
                        break;
                    case "ViaSpan":
                        c1Priority = GetViaSpanPositionInStack(c1);
                        c2Priority = GetViaSpanPositionInStack(c2);
                        break;
                }

                // The third key is index or position, ascending. List.Sort is not stable, so
                // changes equal on all three keys may end up in any order.
                return c1Priority.CompareTo(c2Priority);
            });
        }

        void ApplyStackupChange(ICMP_ObjectDifference change)
        {
            var changeKind = change.GetChangesKind();
            // Stackup additions and removals are dropped without a log entry. Only updates are
            // applied.
            if (changeKind == TCMP_ChangesKind.Added || changeKind == TCMP_ChangesKind.Removed)
            {
                // Nothing can be removed or added
            }
            else if (changeKind == TCMP_ChangesKind.Updated)
            {
                HandleUpdateStackup(change);
            }
        }

        void ApplySubstackChange(ICMP_ObjectDifference change)
        {
            switch (change.GetChangesKind())
            {
                case TCMP_ChangesKind.Added:
                    HandleAddSubstack(change);
                    break;
                case TCMP_ChangesKind.Removed:
                    HandleRemoveSubstack(change);
                    break;
                case TCMP_ChangesKind.Updated:
                    HandleUpdateSubstack(change);
                    break;
            }
        }
        void ApplyLayerChange(ICMP_ObjectDifference change)
        {
            switch (change.GetChangesKind())
            {
                case TCMP_ChangesKind.Added:
                    HandleAddLayer(change);
                    break;
                case TCMP_ChangesKind.Removed:
                    HandleRemoveLayer(change);
                    break;
                case TCMP_ChangesKind.Updated:
                    HandleUpdateLayer(change);
                    break;
            }
        }

        void ApplyViaSpanChange(ICMP_ObjectDifference change)
        {
            switch (change.GetChangesKind())
            {
                case TCMP_ChangesKind.Added:
                    HandleAddViaSpan(change);
                    break;
                case TCMP_ChangesKind.Removed:
                    HandleRemoveViaSpan(change);
                    break;
                case TCMP_ChangesKind.Updated:
                    HandleUpdateViaSpan(change);
                    break;
            }
        }

        public override void Flush()
        {
            // An empty queue returns before the main stack's symmetry is touched and before
            // anything is written back.
            if (changesToApply.Count == 0) return;
            SortChangesToApply();

            // Runs before every batch. The main stack stays non-symmetric afterwards unless a via
            // span with Mirrored = true sets it back through SetViaSpanMirrored.
            LsmHelper.GetMainLayerStack(lsmDoc).SetState_IsSymmetric(false); // Позволить внести изменения

            foreach (var changes in changesToApply)
            {
                // Dispatch follows the sorted order, and each handler logs its own success or
                // failure.
                switch (changes.GetObjectKind())
                {
                    case "Stackup":
                        ApplyStackupChange(changes);
                        break;
                    case "Substack":
                        ApplySubstackChange(changes);
                        break;
                    case "Layer":
                        ApplyLayerChange(changes);
                        break;
                    case "ViaSpan":
                        ApplyViaSpanChange(changes);
                        break;
                }
            }
            // The queue is cleared even when some changes failed, so failed changes are not
            // retried on the next Flush.
            changesToApply.Clear();

            if (HasModifications) // Если что-то удалось установить
            {
                // All edits of this batch are written to the board file in a single call. The flag
                // is then reset so that a later Flush without edits does not write again.
                lsmDoc.ApplyToPcb(DestinationBoard.GetState_FileName());
                HasModifications = false;
            }
        }
    }
}
