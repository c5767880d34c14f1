/*
 * Provides validated insert, move, update and delete operations for the via spans of each layer
 * stack, and auto-corrects every via span after a data transaction. Each public mutator follows
 * the same sequence: open an editor scope, run the matching virtual Validate method against the
 * scope's stackup, perform the virtual Operation on the data model, insert a template for the
 * stack if required, then complete the scope. The matching Can methods run the same validation
 * against the document's current stackup, so a caller can ask before acting.
 * PostProcessDataChangesImpl walks all stacks and their via spans. It hands each span to the
 * lazily created corrector with a preference based on which span or stack properties changed. The
 * first via span of the first stack, when it is a thru via, is treated as the default via and
 * cannot be updated or deleted.
 */
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Implementation.Correctors;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Document.Configuration;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Structures;
using Melnotro.LayerStackManager.Properties;

using System;
using System.Linq;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    public abstract class ViaSpanEditorBase : LayerSpanEditorBase, IViaSpanEditorInternal
    {
        /// <summary>
        /// Created on first access through ViaSpanCorrector, so a derived override of
        /// CreateViaSpanCorrector is not invoked from the constructor.
        /// </summary>
        private readonly Lazy<IViaSpanCorrector> viaSpanCorrector;
        private readonly IMapper dataMapper;

        public ViaSpanEditorBase(IStackupDocumentInternal document) : base(document)
        {
            viaSpanCorrector = new Lazy<IViaSpanCorrector>(CreateViaSpanCorrector);
            var mapperProvider = document.GetDocumentContainer().Resolve<IMapperProvider>();
            // Same document-data mapping as other editors, used by GetViaSpanData to copy a span
            // into a ViaSpanData.
            dataMapper = mapperProvider.GetMapper(Config.DocumentDataMapping);
        }

        /// <summary>
        /// In AutoCorrect mode PostProcessViaSpanChanges runs the corrector on every via span after
        /// each transaction.
        /// </summary>
        protected override EditingMode DefaultEditingMode => EditingMode.AutoCorrect;

        public IViaSpanCorrector ViaSpanCorrector => viaSpanCorrector.Value;

        protected virtual IViaSpanCorrector CreateViaSpanCorrector() => new DefaultViaSpanCorrector(Document);

        public ViaSpanData GetViaSpanData(ViaSpanId viaSpanId)
        {
            // Returns null for an unknown span; the Id is set after mapping so the result keeps
            // the source span's key.
            var viaSpan = Document.Stackup.GetViaSpan(viaSpanId);
            if (viaSpan == null)
                return null;

            var viaSpanData = new ViaSpanData();
            dataMapper.Map(viaSpan, viaSpanData);
            viaSpanData.Id = viaSpan.Id;
            return viaSpanData;
        }

        public bool CanInsertDefaultViaSpan(ViaSpanType? type, Guid stackId, Guid? refViaSpanId, bool insertBefore)
        {
            return ValidateInsertDefaultViaSpanOperation(Document.Stackup, stackId, type, refViaSpanId, insertBefore) == null;
        }

        public IViaSpan InsertDefaultViaSpan(ViaSpanType? type, Guid stackId, Guid? refViaSpanId, bool insertBefore, Guid? viaSpanId = null)
        {
            using (var editorScope = BeginEditorScope())
            {
                // Validation repeats inside the scope against the scope's stackup; throwing here
                // skips Complete, so the scope is disposed uncompleted.
                var validationError = ValidateInsertDefaultViaSpanOperation(editorScope.Stackup, stackId, type, refViaSpanId,
                    insertBefore);
                if (validationError != null)
                    throw new Exception(validationError);

                // A caller-supplied viaSpanId overrides the freshly generated id from
                // CreateDefaultViaSpanData.
                var newViaSpan = InsertDefaultViaSpanOperation(editorScope.StackupDataModel, stackId, type, refViaSpanId,
                    insertBefore, viaSpanId);

                // Runs after the change so the template check sees the modified data model for
                // this stack.
                InsertTemplateIfRequired(editorScope.StackupDataModel, stackId);

                editorScope.Complete();
                return newViaSpan;
            }
        }

        public bool CanInsertViaSpan(IViaSpanData viaSpanData, Guid stackId, Guid? refViaSpanId, bool insertBefore)
        {
            return ValidateInsertViaSpanOperation(Document.Stackup, viaSpanData, stackId, refViaSpanId, insertBefore) == null;
        }

        public IViaSpan InsertViaSpan(IViaSpanData viaSpanData, Guid stackId, Guid? refViaSpanId, bool insertBefore)
        {
            using (var editorScope = BeginEditorScope())
            {
                var validationError = ValidateInsertViaSpanOperation(editorScope.Stackup, viaSpanData, stackId, refViaSpanId,
                    insertBefore);
                if (validationError != null)
                    throw new Exception(validationError);

                var newViaSpan = InsertViaSpanOperation(editorScope.StackupDataModel, viaSpanData, stackId, refViaSpanId,
                    insertBefore);

                InsertTemplateIfRequired(editorScope.StackupDataModel, stackId);

                editorScope.Complete();
                return newViaSpan;
            }
        }

        public bool CanMoveViaSpan(ViaSpanId viaSpanId, Guid refViaSpanId, bool insertBefore)
        {
            return ValidateMoveViaSpanOperation(Document.Stackup, viaSpanId, refViaSpanId, insertBefore) == null;
        }

        public void MoveViaSpan(ViaSpanId viaSpanId, Guid refViaSpanId, bool insertBefore)
        {
            using (var editorScope = BeginEditorScope())
            {
                var validationError = ValidateMoveViaSpanOperation(editorScope.Stackup, viaSpanId, refViaSpanId, insertBefore);
                if (validationError != null)
                    throw new Exception(validationError);

                MoveViaSpanOperation(editorScope.StackupDataModel, viaSpanId, refViaSpanId, insertBefore);

                InsertTemplateIfRequired(editorScope.StackupDataModel, viaSpanId.StackId);

                editorScope.Complete();
            }
        }

        public bool CanUpdateViaSpan(IViaSpanData viaSpanData, Guid stackId)
        {
            return ValidateUpdateViaSpanOperation(Document.Stackup, viaSpanData, stackId) == null;
        }

        public virtual void UpdateViaSpan(IViaSpanData viaSpanData, Guid stackId, object context)
        {
            // Only the update path forwards a caller context into the editor scope; the other
            // mutators open a scope without one.
            using (var editorScope = BeginEditorScope(context))
            {
                var validationError = ValidateUpdateViaSpanOperation(editorScope.Stackup, viaSpanData, stackId);
                if (validationError != null)
                    throw new Exception(validationError);

                UpdateViaSpanOperation(editorScope.StackupDataModel, viaSpanData, stackId);

                InsertTemplateIfRequired(editorScope.StackupDataModel, stackId);

                editorScope.Complete();
            }
        }

        public bool CanDeleteViaSpan(ViaSpanId viaSpanId)
        {
            return ValidateDeleteViaSpanOperation(Document.Stackup, viaSpanId) == null;
        }

        public void DeleteViaSpan(ViaSpanId viaSpanId)
        {
            using (var editorScope = BeginEditorScope())
            {
                var validationError = ValidateDeleteViaSpanOperation(editorScope.Stackup, viaSpanId);
                if (validationError != null)
                    throw new Exception(validationError);

                DeleteViaSpanOperation(editorScope.StackupDataModel, viaSpanId);

                InsertTemplateIfRequired(editorScope.StackupDataModel, viaSpanId.StackId);

                editorScope.Complete();
            }
        }

        public bool CanViaSpanBeSymmetric(ViaSpanId viaSpanId, out string reason)
        {
            var via = Document.Stackup.GetViaSpan(viaSpanId);
            // A missing span throws instead of returning false, unlike the Can methods, which
            // report problems through validation messages.
            if (via == null)
                throw new ArgumentException($"Via type not found: {viaSpanId}", nameof(viaSpanId));

            var stack = Document.Stackup.GetLayerStackInfo(viaSpanId.StackId);
            var isCrossViaSpanLineOfSymmetry = stack.IsLayerSpanCrossingLineOfSymmetry(via);

            // The reason follows a fixed priority: thru via, then a non-symmetric stack, then
            // crossing the line of symmetry; it is null exactly when the method returns true.
            if (via.Type == ViaSpanType.ThruVia)
                reason = Resources.ToolTip_ThruHoleViaCanNotBeMirrored;
            else if (!stack.IsSymmetric)
                reason = Resources.ToolTip_ViaCanNotBeMirroredOnNonSymmetricStack;
            else if (isCrossViaSpanLineOfSymmetry)
                reason = Resources.ToolTip_ViaCanNotBeMirroredIfCrossesLineOfSymmetry;
            else
                reason = null;

            return stack.IsSymmetric && !isCrossViaSpanLineOfSymmetry && via.Type != ViaSpanType.ThruVia;
        }

        protected virtual string ValidateInsertDefaultViaSpanOperation(IStackup stackup, Guid stackId,
            ViaSpanType? type, Guid? refViaSpanId, bool insertBefore)
        {
            var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
            if (stack == null)
                return $"Stack not found: {stackId}";

            // A null reference span is allowed and means no anchor position in the stack's span
            // list.
            if (refViaSpanId != null && !stack.ViaSpans.ContainsKey(refViaSpanId.Value))
                return $"Reference via type not found: {refViaSpanId.Value}";

            var availableTypes = StackupInfoService.GetAvailableViaSpanTypesForStack(stackId);
            // An empty set of allowed types rejects any via for the stack, whatever type was
            // requested.
            if (!availableTypes.Any())
                return "Vias are not allowed for specified stack";

            // A null type passes here; CreateDefaultViaSpanData later turns it into ThruVia.
            if (type != null && !availableTypes.Contains(type.Value))
                return $"Via of type {type} is not allowed for specified stack";

            return null;
        }

        protected virtual IViaSpan InsertDefaultViaSpanOperation(
            StackupDataModel stackupDataModel, Guid stackId, ViaSpanType? type,
            Guid? refViaSpanId, bool insertBefore, Guid? viaSpanId=null)
        {
            var stackup = stackupDataModel.Stackup;
            var stack = stackup.Stacks.GetByKey(stackId);

            var viaSpanData = CreateDefaultViaSpanData(stackup, stackId, type);

            return stackupDataModel.InsertViaSpan(stackId, viaSpanId??viaSpanData.Id, viaSpanData, refViaSpanId, insertBefore);
        }

        protected virtual string ValidateInsertViaSpanOperation(IStackup stackup, IViaSpanData viaSpanData, Guid stackId,
            Guid? refViaSpanId, bool insertBefore)
        {
            var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
            if (stack == null)
                return $"Stack not found: {stackId}";

            if (refViaSpanId != null && !stack.ViaSpans.ContainsKey(refViaSpanId.Value))
                return $"Reference via type span not found: {refViaSpanId.Value}";

            var availableTypes = StackupInfoService.GetAvailableViaSpanTypesForStack(stackId);
            if (!availableTypes.Any())
                return "Vias are not allowed for specified stack";

            // Unlike the default insert, an explicit insert needs a caller-provided non-empty id,
            // since InsertViaSpanOperation uses viaSpanData.Id as the new key.
            if (viaSpanData.Id.Equals(Guid.Empty))
                return "Via type id can not be empty";

            // Here the type is not nullable, so it must always be among the stack's allowed types.
            if (!availableTypes.Contains(viaSpanData.Type))
                return $"Via of type {viaSpanData.Type} is not allowed for specified stack";

            return null;
        }

        protected virtual IViaSpan InsertViaSpanOperation(StackupDataModel stackupDataModel, IViaSpanData viaSpanData, Guid stackId,
            Guid? refViaSpanId, bool insertBefore)
        {
            return stackupDataModel.InsertViaSpan(stackId, viaSpanData.Id, viaSpanData, refViaSpanId, insertBefore);
        }

        protected virtual string ValidateMoveViaSpanOperation(IStackup stackup, ViaSpanId viaSpanId, Guid refViaSpanId, bool insertBefore)
        {
            var stack = stackup.Stacks.Dictionary.GetOrDefault(viaSpanId.StackId);
            if (stack == null)
                return $"Stack not found: {viaSpanId.StackId}";

            // The moved span and the reference span must both belong to the stack named in
            // viaSpanId; a reference in another stack fails.
            if (!stack.ViaSpans.ContainsKey(viaSpanId.Id))
                return $"Via type not found: {viaSpanId.Id}";

            if (!stack.ViaSpans.ContainsKey(refViaSpanId))
                return $"Reference via type not found: {refViaSpanId}";

            return null;
        }

        protected virtual void MoveViaSpanOperation(StackupDataModel stackupDataModel, ViaSpanId viaSpanId, Guid refViaSpanId, bool insertBefore)
        {
            stackupDataModel.MoveViaSpan(viaSpanId.StackId, viaSpanId.Id, refViaSpanId, insertBefore);
        }

        protected virtual string ValidateUpdateViaSpanOperation(IStackup stackup, IViaSpanData viaSpanData, Guid stackId)
        {
            var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
            if (stack == null)
                return $"Stack not found: {stackId}";

            if (!stack.ViaSpans.ContainsKey(viaSpanData.Id))
                return $"Via type not found: {viaSpanData.Id}";

            var availableTypes = StackupInfoService.GetAvailableViaSpanTypesForStack(stackId);
            if (!availableTypes.Any())
                return "Vias are not allowed for specified stack";

            if (!availableTypes.Contains(viaSpanData.Type))
                return $"Via of type {viaSpanData.Type} is not allowed for specified stack";

            // The default via is rejected last, after existence and type checks, so those messages
            // take precedence.
            if (IsDefaultVia(stackup, stack, viaSpanData.Id))
                return "Default via is not allowed for specified task";

            return null;
        }

        protected virtual void UpdateViaSpanOperation(StackupDataModel stackupDataModel, IViaSpanData viaSpanData, Guid stackId)
        {
            // The span's key is rebuilt from the data's Id and the given stack id, so the stack
            // comes from the parameter, not from the data.
            stackupDataModel.UpdateViaSpan(new ViaSpanId(viaSpanData.Id, stackId), viaSpanData);
        }


        private bool IsDefaultVia(IStackup stackup, ILayerStack stack, Guid viaId)
        {
            // A key that is not in the collection yields a position that is not zero here, so the
            // result is false.
            int stackPosition = stackup.Stacks.IndexByKey(stack.Id);
            int viaPosition = stack.ViaSpans.IndexByKey(viaId);

            // Only position 0 in both lists qualifies: for example, the first span of the first
            // stack is the default via only when its type is ThruVia; a blind via in that slot is
            // not.
            if (stackPosition == 0)
            {
                if (viaPosition == 0)
                {
                    var viaToBeDeleted = stack.ViaSpans.GetByKey(viaId);
                    if (viaToBeDeleted == null)
                        return false;

                    return viaToBeDeleted.Type == ViaSpanType.ThruVia;
                }
                else
                    return false;
            }
            else
                return false;
        }

        protected virtual string ValidateDeleteViaSpanOperation(IStackup stackup, ViaSpanId viaSpanId)
        {
            var stack = stackup.Stacks.Dictionary.GetOrDefault(viaSpanId.StackId);
            if (stack == null)
                return $"Stack not found: {viaSpanId.StackId}";

            if (!stack.ViaSpans.ContainsKey(viaSpanId.Id))
                return $"Via type not found: {viaSpanId.Id}";

            // Deleting the default via is refused even though the span exists.
            if (IsDefaultVia(stackup, stack, viaSpanId.Id))
                return "Can't delete default via";

            return null;
        }

        protected virtual void DeleteViaSpanOperation(StackupDataModel stackupDataModel, ViaSpanId viaSpanId)
        {
            stackupDataModel.DeleteViaSpan(viaSpanId);
        }

        protected virtual ViaSpanData CreateDefaultViaSpanData(IStackup stackup, Guid stackId, ViaSpanType? type)
        {
            var stackLayers = stackup.GetLayerStackInfo(stackId);

            // The default span runs from the top electric layer to the next one: with electric
            // layers L1, L2, L3 it spans L1 to L2; with a single electric layer StopLayerId is
            // null, and with none StartLayerId is null too.
            return new ViaSpanData
            {
                Id = Guid.NewGuid(),
                Type = type ?? ViaSpanType.ThruVia,
                StartLayerId = stackLayers.TopElectricLayer?.Id,
                StopLayerId = stackLayers.ElectricLayers.Skip(1).FirstOrDefault()?.Id,
                IsSymmetric = false,
            };
        }

        protected override void PostProcessDataChangesImpl(IStackupDataTransactionContext transactionContext)
        {
            base.PostProcessDataChangesImpl(transactionContext);
            // Every span of every stack is revisited after each transaction, not only the spans
            // touched by it.
            foreach (var stack in transactionContext.Stackup.Stacks)
            {
                foreach (var viaSpan in stack.ViaSpans)
                {
                    PostProcessViaSpanChanges(transactionContext, stack, viaSpan);
                }
            }
        }

        private void PostProcessViaSpanChanges(IStackupDataTransactionContext transactionContext,
            ILayerStack stack, IViaSpan viaSpan)
        {
            // A null ViaSpanCorrector, allowed through an override of CreateViaSpanCorrector,
            // disables correction.
            if (EditingMode == EditingMode.AutoCorrect && ViaSpanCorrector != null)
            {
                var preference = ViaSpanCorrectorPreference.NoPreference;
                var modifiedProperties = transactionContext.TransactionStateTracker
                    .GetState(viaSpan)?.GetModifiedProperties();
                if (modifiedProperties != null)
                {
                    // When several properties changed, Type wins over StartLayerId, which wins
                    // over StopLayerId, so only one edit is kept by the corrector.
                    if (modifiedProperties.Contains("Type"))
                        preference = ViaSpanCorrectorPreference.KeepType;
                    else if (modifiedProperties.Contains("StartLayerId"))
                        preference = ViaSpanCorrectorPreference.KeepStartLayer;
                    else if (modifiedProperties.Contains("StopLayerId"))
                        preference = ViaSpanCorrectorPreference.KeepStopLayer;
                }
                else if (viaSpan.Type == ViaSpanType.ThruVia)
                {
                    // Reached only for an untouched thru via: its stack's LayerStackInfo change is
                    // inspected to see whether the outer electric layers moved.
                    var stackModifiedProperties = transactionContext.TransactionStateTracker
                        .GetState(stack)?.GetModifiedProperties();
                    if (stackModifiedProperties != null && stackModifiedProperties.Contains("LayerStackInfo"))
                    {
                        var originalStackLayerInfo = transactionContext.TransactionStateTracker
                            .GetState(stack)?.GetOriginalProperty("LayerStackInfo") as ILayerStackInfo;
                        // Layers are compared by reference, so KeepType is chosen only when the
                        // top or bottom electric layer object differs from the one before the
                        // transaction.
                        if (originalStackLayerInfo != null
                            && stack.LayerStackInfo != null
                            && (!ReferenceEquals(originalStackLayerInfo.TopElectricLayer, stack.LayerStackInfo.TopElectricLayer)
                            || !ReferenceEquals(originalStackLayerInfo.BotElectricLayer, stack.LayerStackInfo.BotElectricLayer)))
                        {
                            preference = ViaSpanCorrectorPreference.KeepType;
                        }
                    }
                }

                // Called for every span in AutoCorrect mode, with NoPreference when nothing
                // relevant changed.
                ViaSpanCorrector.CorrectViaSpan(transactionContext.StackupDataModel, viaSpan.ViaSpanId, preference);
            }
        }
    }
}
