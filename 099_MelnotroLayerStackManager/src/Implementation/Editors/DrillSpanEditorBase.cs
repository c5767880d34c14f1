/*
 * Edits the drill spans of a stackup document's stacks and corrects them after each data change.
 * Each mutating method opens an editor scope, runs a protected validator against the scope's
 * stackup, throws with its message if one comes back, applies the change to the scope's data
 * model, calls InsertTemplateIfRequired for the affected stack and then completes the scope. The
 * matching Can methods run the same validators against Document.Stackup without opening a scope.
 * After changes, post-processing runs the base step first and then hands every drill span of every
 * stack to the drill span corrector, with a preference taken from which properties changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Implementation.Correctors;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Properties;
using Melnotro.LayerStackManager.Services;

using Config = Melnotro.LayerStackManager.Implementation.Document.Configuration.Config;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    /// <summary>
    /// Abstract base for drill span editors, with the constrained editing mode as default. Its
    /// validators and operations are protected virtual, so a subclass can change any single step
    /// while keeping the scope, validate, apply, template and complete order.
    /// </summary>
    public abstract class DrillSpanEditorBase : LayerSpanEditorBase, IDrillSpanEditorInternal
    {
		/// <summary>
		/// Created lazily, so CreateDrillSpanCorrector runs on the first read of DrillSpanCorrector
		/// rather than in the constructor. An override therefore runs on a fully constructed
		/// subclass instance.
		/// </summary>
		private readonly Lazy<IDrillSpanCorrector> drillSpanCorrector;
		/// <summary>
		/// Copies a drill span's properties into a DrillSpanData in GetDrillSpanData.
		/// </summary>
		private readonly IMapper dataMapper;

		public DrillSpanEditorBase(IStackupDocumentInternal document)
			: base(document)
		{
			drillSpanCorrector = new Lazy<IDrillSpanCorrector>(CreateDrillSpanCorrector);
			var container = document.GetDocumentContainer();
			var mapperProvider = container.Resolve<IMapperProvider>();
			// The mapper is resolved from the document's own container, using the document data
			// mapping configuration key.
			dataMapper = mapperProvider.GetMapper(Config.DocumentDataMapping);
		}

		#region IStackupDocumentEditor

		/// <inheritdoc />
		protected override EditingMode DefaultEditingMode => EditingMode.Constrained;

		#endregion IStackupDocumentEditor

		#region IDrillSpanEditorInternal

		/// <inheritdoc />
		public IDrillSpanCorrector DrillSpanCorrector => drillSpanCorrector.Value;

		/// <summary>
		/// Method which creates <see cref="DrillSpanCorrector"/>.
		/// </summary>
		protected virtual IDrillSpanCorrector CreateDrillSpanCorrector()
		{
			// Default corrector bound to this editor's document. Subclasses override this factory
			// to supply another one.
			return new DefaultDrillSpanCorrector(Document);
		}

		#endregion IDrillSpanEditorInternal

		#region IDrillSpanEditor

        /// <inheritdoc />
        public bool CanInsertDefaultDrillSpan(DrillSpanType? type, Guid stackId, Guid? refDrillSpanId, bool insertBefore)
        {
			// A validator returns null on success or the first failure message, so the answer is
			// true exactly when no message comes back. The check runs against the current
			// Document.Stackup.
			var error = ValidateInsertDefaultDrillSpanOperation(Document.Stackup, stackId, type, refDrillSpanId,
				insertBefore);
			return error == null;
		}

        /// <inheritdoc />
        public DrillSpanData GetDrillSpanData(DrillSpanId drillSpanId)
        {
	        IDrillSpan drillSpan = Document.Stackup.GetDrillSpan(drillSpanId);
	        if(drillSpan == null)
		        return null;

	        var data = new DrillSpanData();
	        // The mapper fills the new DrillSpanData from the live span, and the id is then set
	        // from drillSpan.Id. The returned data therefore carries the span's id whatever the
	        // mapping copies.
	        dataMapper.Map(drillSpan, data);
	        data.Id = drillSpan.Id;
	        return data;
        }

        /// <inheritdoc />
        public IDrillSpan InsertDefaultDrillSpan(DrillSpanType? type, Guid stackId, Guid? refDrillSpanId, bool insertBefore)
        {
	        // Complete is reached only on success. An exception from validation or from the
	        // operation leaves the scope disposed without being completed.
	        using (IEditorScope scope = BeginEditorScope())
	        {
	            // Validation runs again inside the scope against scope.Stackup, so callers do not
	            // have to call CanInsertDefaultDrillSpan first.
	            var error = ValidateInsertDefaultDrillSpanOperation(scope.Stackup, stackId, type, refDrillSpanId,
                    insertBefore);
                if (error != null)
                    throw new Exception(error);

                IDrillSpan drillSpan = InsertDefaultDrillSpanOperation(scope.StackupDataModel, stackId, type, refDrillSpanId,
                    insertBefore);

                // The template step runs after the drill span change and inside the same scope.
                // The other mutating methods take the same step for the stack they touched.
                InsertTemplateIfRequired(scope.StackupDataModel, stackId);
                scope.Complete();
                return drillSpan;
            }
        }

        /// <inheritdoc />
        public bool CanInsertDrillSpan(IDrillSpanData drillSpanData, Guid stackId, Guid? refDrillSpanId, bool insertBefore)
        {
			var error = ValidateInsertDrillSpanOperation(Document.Stackup, drillSpanData, stackId, refDrillSpanId,
				insertBefore);
			return error == null;
		}

        /// <inheritdoc />
        public IDrillSpan InsertDrillSpan(IDrillSpanData drillSpanData, Guid stackId, Guid? refDrillSpanId, bool insertBefore)
        {
	        using (IEditorScope scope = BeginEditorScope())
	        {
	            var error = ValidateInsertDrillSpanOperation(scope.Stackup, drillSpanData, stackId, refDrillSpanId,
                    insertBefore);
                if (error != null)
                    throw new Exception(error);

                // The span is inserted under drillSpanData.Id, which the validator has already
                // checked is not Guid.Empty.
                IDrillSpan drillSpan = InsertDrillSpanOperation(scope.StackupDataModel, drillSpanData, stackId, refDrillSpanId,
                    insertBefore);

                InsertTemplateIfRequired(scope.StackupDataModel, stackId);
                scope.Complete();
                return drillSpan;
            }
        }

        /// <inheritdoc />
        public bool CanMoveDrillSpan(DrillSpanId drillSpanId, Guid refDrillSpanId, bool insertBefore)
        {
			var error = ValidateMoveDrillSpanOperation(Document.Stackup, drillSpanId, refDrillSpanId, insertBefore);
			return error == null;
		}

        /// <inheritdoc />
        public void MoveDrillSpan(DrillSpanId drillSpanId, Guid refDrillSpanId, bool insertBefore)
        {
	        using (IEditorScope scope = BeginEditorScope())
	        {
	            var error = ValidateMoveDrillSpanOperation(scope.Stackup, drillSpanId, refDrillSpanId, insertBefore);
                if (error != null)
                    throw new Exception(error);

                MoveDrillSpanOperation(scope.StackupDataModel, drillSpanId, refDrillSpanId, insertBefore);
                // Move takes no separate stack id, so the stack for the template step comes from
                // drillSpanId.
                InsertTemplateIfRequired(scope.StackupDataModel, drillSpanId.StackId);
                scope.Complete();
            }
        }

        /// <inheritdoc />
        public bool CanUpdateDrillSpan(IDrillSpanData drillSpanData, Guid stackId)
        {
			var error = ValidateUpdateDrillSpanOperation(Document.Stackup, drillSpanData, stackId);
			return error == null;
		}

		/// <inheritdoc />
		public virtual void UpdateDrillSpan(IDrillSpanData drillSpanData, Guid stackId, object context = null)
		{
	        // Update is the only mutating method that passes a caller context into
	        // BeginEditorScope.
	        using (IEditorScope scope = BeginEditorScope(context))
	        {
		        var error = ValidateUpdateDrillSpanOperation(scope.Stackup, drillSpanData, stackId);
                if (error != null)
                    throw new Exception(error);

                UpdateDrillSpanOperation(scope.StackupDataModel, drillSpanData, stackId);
                InsertTemplateIfRequired(scope.StackupDataModel, stackId);
                scope.Complete();
            }
        }

        /// <inheritdoc />
        public bool CanDeleteDrillSpan(DrillSpanId drillSpanId)
        {
			var error = ValidateDeleteDrillSpanOperation(Document.Stackup, drillSpanId);
			return error == null;
		}

        /// <inheritdoc />
        public void DeleteDrillSpan(DrillSpanId drillSpanId)
        {
	        using (IEditorScope scope = BeginEditorScope())
	        {
	            var error = ValidateDeleteDrillSpanOperation(scope.Stackup, drillSpanId);
                if (error != null)
                    throw new Exception(error);

                DeleteDrillSpanOperation(scope.StackupDataModel, drillSpanId);
                InsertTemplateIfRequired(scope.StackupDataModel, drillSpanId.StackId);
                scope.Complete();
            }
        }

        /// <inheritdoc />
        public bool CanDrillSpanBeSymmetric(DrillSpanId drillSpanId, out string reason)
        {
	        // Unlike GetDrillSpanData, an unknown id throws here instead of returning null.
	        IDrillSpan drillSpan = Document.Stackup.GetDrillSpan(drillSpanId);
	        if (drillSpan == null)
		        throw new ArgumentException($"Drill span not found: {drillSpanId}", nameof(drillSpanId));

	        ILayerStack stack = Document.Stackup.Stacks.GetByKey(drillSpan.DrillSpanId.StackId);
	        // The crossing test runs even for a non-symmetric stack. Its result is used only when
	        // the stack is symmetric.
	        var isLayerSpanCrossingLineOfSymmetry = stack.LayerStackInfo.IsLayerSpanCrossingLineOfSymmetry(drillSpan);
	        // A non-symmetric stack takes precedence as the reason. The reason is null exactly
	        // when the method returns true.
	        if (!stack.IsSymmetric)
		        reason = Resources.ToolTip_DrillCanNotBeMirroredOnNonSymmetricStack;
	        else if (isLayerSpanCrossingLineOfSymmetry)
		        reason = Resources.ToolTip_DrillCanNotBeMirroredIfCrossesLineOfSymmetry;
	        else
		        reason = null;

	        return stack.IsSymmetric && !isLayerSpanCrossingLineOfSymmetry;
        }

        /// <inheritdoc />
        public ILayerSpanData GetViaSpan(DrillSpanId drillSpanId)
        {
	        // Returns null for an unknown span.
	        IDrillSpan drillSpan = Document.Stackup.GetDrillSpan(drillSpanId);
	        if (drillSpan == null)
		        return null;

	        ILayer topLayer = null;
	        ILayer bottomLayer = null;

            //can only return information for buried and blind vias
	        if (drillSpan.Type == DrillSpanType.BackDrill)
	        {
		        // Only back drills reach this branch, and their stop layer index is compared with
		        // the master indexes of the outermost electric layers.
		        ILayerStackInfo layerStackInfo = Document.Stackup.GetLayerStackInfo(drillSpanId.StackId);
		        int? startLayerIndex = layerStackInfo.GetMasterLayerIndex(drillSpan.StartLayerId);
		        int? stopLayerIndex = layerStackInfo.GetMasterLayerIndex(drillSpan.StopLayerId);

				//check if drill is from bottom or top. "!=int?"-behavior: if one value is undefined the statement evaluates to false,
				//also if both are undefined.
		        if (!(drillSpan.LayerSpanLength < 0) && stopLayerIndex > layerStackInfo.GetMasterLayerIndex(layerStackInfo.TopElectricLayer?.Id))
		        {
			        // Worked example: the top electric layer has index 0 and the bottom electric
			        // layer has index 5. A back drill with non-negative LayerSpanLength stopping
			        // at index 2 gives topLayer = the stop layer and bottomLayer = the bottom
			        // electric layer.
			        topLayer = layerStackInfo.GetLayer(drillSpan.StopLayerId);
			        bottomLayer = layerStackInfo.BotElectricLayer;
		        }
		        else if(drillSpan.LayerSpanLength < 0 && stopLayerIndex < layerStackInfo.GetMasterLayerIndex(layerStackInfo.BotElectricLayer?.Id))
		        {
			        // Mirror case for a negative LayerSpanLength whose stop index is below the
			        // bottom electric index. topLayer holds the stop layer and bottomLayer holds
			        // the top electric layer.
			        topLayer = layerStackInfo.GetLayer(drillSpan.StopLayerId);
					bottomLayer = layerStackInfo.TopElectricLayer;
		        }
	        }

			// A result comes back only when one branch set both layers. A missing electric layer,
			// or an index that is null or out of range, yields null.
			if (topLayer != null && bottomLayer != null)
		        return new LayerSpanData(topLayer.Id, bottomLayer.Id);

	        return null;
        }
        #endregion IDrillSpanEditor

        #region Insert

        /// <summary>
        /// Checks run in a fixed order, and the first failure message is returned: stack, reference
        /// span, any allowed types, then the requested type. A null type skips the type check, and
        /// null refDrillSpanId skips the reference check.
        /// </summary>
        protected virtual string ValidateInsertDefaultDrillSpanOperation(IStackup stackup, Guid stackId, 
			DrillSpanType? type, Guid? refDrillSpanId, bool insertBefore)
		{
			ILayerStack stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
			if (stack == null)
				return $"Stack not found: {stackId}";

			if (refDrillSpanId != null && !stack.DrillSpans.ContainsKey(refDrillSpanId.Value))
				return $"Reference drill span not found: {refDrillSpanId.Value}";

			// Allowed types come from StackupInfoService by stack id, not from the stackup
			// argument.
			IEnumerable<DrillSpanType> availableTypes = StackupInfoService.GetAvailableDrillSpanTypesForStack(stackId);
			if (!availableTypes.Any())
				return $"Drills are not allowed for specified stack";

			if (type != null && !availableTypes.Contains(type.Value))
				return $"Drill of type {type} is not allowed for specified stack";

			return null;
		}

		protected virtual IDrillSpan InsertDefaultDrillSpanOperation(StackupDataModel stackupDataModel, Guid stackId,
			DrillSpanType? type, Guid? refDrillSpanId, bool insertBefore)
		{
			IStackup stackup = stackupDataModel.Stackup;
			ILayerStack layerStack = stackup.Stacks.GetByKey(stackId);

			// The generated data's fresh id becomes the new span's key in the data model.
			DrillSpanData drillSpanData = CreateDefaultDrillSpanData(stackup, stackId, type);
			return stackupDataModel.InsertDrillSpan(stackId, drillSpanData.Id, drillSpanData, refDrillSpanId, insertBefore);
		}

		/// <summary>
		/// Same order as the default insert, plus a non-empty id check. Here the type always comes
		/// from the data, so it is always checked against the allowed types.
		/// </summary>
		protected virtual string ValidateInsertDrillSpanOperation(IStackup stackup, IDrillSpanData drillSpanData,
			Guid stackId, Guid? refDrillSpanId, bool insertBefore)
		{
			ILayerStack stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
			if (stack == null)
				return $"Stack not found: {stackId}";

			if (refDrillSpanId != null && !stack.DrillSpans.ContainsKey(refDrillSpanId.Value))
				return $"Reference drill type span not found: {refDrillSpanId.Value}";

            IEnumerable<DrillSpanType> availableTypes = StackupInfoService.GetAvailableDrillSpanTypesForStack(stackId);
            if (!availableTypes.Any())
                return $"Drills are not allowed for specified stack";

            // Guid.Empty is rejected because the id is used as the span's key on insert.
            if (drillSpanData.Id.Equals(Guid.Empty))
				return "Drill type id can not be empty";

			if (!availableTypes.Contains(drillSpanData.Type))
				return $"Drill of type {drillSpanData.Type} is not allowed for specified stack";

            return null;
		}

		protected virtual IDrillSpan InsertDrillSpanOperation(StackupDataModel stackupDataModel, IDrillSpanData drillSpanData,
			Guid stackId, Guid? refDrillSpanId, bool insertBefore)
		{
			return stackupDataModel.InsertDrillSpan(stackId, drillSpanData.Id, drillSpanData, refDrillSpanId, insertBefore);
		}

		#endregion Insert

        #region Move

		/// <summary>
		/// Both the moved span and the reference span must belong to the stack named by
		/// drillSpanId.StackId.
		/// </summary>
		protected virtual string ValidateMoveDrillSpanOperation(IStackup stackup, DrillSpanId drillSpanId, Guid refDrillSpanId, bool insertBefore)
		{
			ILayerStack stack = stackup.Stacks.Dictionary.GetOrDefault(drillSpanId.StackId);
			if (stack == null)
				return $"Stack not found: {drillSpanId.StackId}";

			if (!stack.DrillSpans.ContainsKey(drillSpanId.Id))
				return $"Drill type not found: {drillSpanId.Id}";

			if (!stack.DrillSpans.ContainsKey(refDrillSpanId))
				return $"Reference drill type not found: {refDrillSpanId}";

			return null;
		}

		protected virtual void MoveDrillSpanOperation(StackupDataModel stackupDataModel, DrillSpanId drillSpanId, Guid refDrillSpanId,
			bool insertBefore)
		{
			stackupDataModel.MoveDrillSpan(drillSpanId.StackId, drillSpanId.Id, refDrillSpanId, insertBefore);
		}

		#endregion Move

        #region Update

        /// <summary>
        /// The span must already exist in the stack under drillSpanData.Id, and the type in the
        /// data must still be allowed for that stack.
        /// </summary>
        protected virtual string ValidateUpdateDrillSpanOperation(IStackup stackup, IDrillSpanData drillSpanData, Guid stackId)
        {
	        ILayerStack stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
	        if (stack == null)
		        return $"Stack not found: {stackId}";

	        if (!stack.DrillSpans.ContainsKey(drillSpanData.Id))
		        return $"Drill type not found: {drillSpanData.Id}";

			IEnumerable<DrillSpanType> availableTypes = StackupInfoService.GetAvailableDrillSpanTypesForStack(stackId);
			if (!availableTypes.Any())
				return $"Drills are not allowed for specified stack";

			if (!availableTypes.Contains(drillSpanData.Type))
				return $"Drill of type {drillSpanData.Type} is not allowed for specified stack";

			return null;
        }

        protected virtual void UpdateDrillSpanOperation(StackupDataModel stackupDataModel, IDrillSpanData drillSpanData, Guid stackId)
        {
	        // The key is rebuilt from the data's id and the given stack id, matching what the
	        // validator looked up.
	        stackupDataModel.UpdateDrillSpan(new DrillSpanId(drillSpanData.Id, stackId), drillSpanData);
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Deletion only requires that the stack and the span exist.
        /// </summary>
        protected virtual string ValidateDeleteDrillSpanOperation(IStackup stackup, DrillSpanId drillSpanId)
		{
			ILayerStack stack = stackup.Stacks.Dictionary.GetOrDefault(drillSpanId.StackId);
			if (stack == null)
				return $"Stack not found: {drillSpanId.StackId}";

			if (!stack.DrillSpans.ContainsKey(drillSpanId.Id))
				return $"Drill type not found: {drillSpanId.Id}";

			return null;
		}

		protected virtual void DeleteDrillSpanOperation(StackupDataModel stackupDataModel, DrillSpanId drillSpanId)
		{
			stackupDataModel.DeleteDrillSpan(drillSpanId);
		}

        #endregion Delete

		#region Handle changes

		/// <summary>
		/// Builds the data for a default insert. The type falls back to BackDrill, the start layer
		/// is the top electric layer, and the stop layer is the second electric layer. Example:
		/// with electric layers L1, L2, L3 this gives start L1 and stop L2. With fewer than two
		/// electric layers the stop layer is null.
		/// </summary>
		protected virtual DrillSpanData CreateDefaultDrillSpanData(IStackup stackup, Guid stackId, DrillSpanType? type)
		{
			ILayerStackInfo layerStackInfo = stackup.GetLayerStackInfo(stackId);

            var data = new DrillSpanData
            {
                Id = Guid.NewGuid(),
                Type = type ?? DrillSpanType.BackDrill,
                StartLayerId = layerStackInfo.TopElectricLayer?.Id,
                StopLayerId = layerStackInfo.ElectricLayers.Skip(1).FirstOrDefault()?.Id,
                IsSymmetric = false
            };
			return data;
		}

		#endregion Handle changes

		#region Post-processing

        /// <summary>
        /// The base step runs first, so spans changed by its corrections are also seen here. Then
        /// each drill span in each stack of the transaction's stackup is passed on.
        /// </summary>
        protected override void PostProcessDataChangesImpl(IStackupDataTransactionContext transactionContext)
        {
            base.PostProcessDataChangesImpl(transactionContext);

            //after base.PostProcessDataChangesImpl has been executed, changes that were introduced by corrections will also be correct
            foreach (ILayerStack stack in transactionContext.Stackup.Stacks)
            {
                foreach (IDrillSpan drillSpan in stack.DrillSpans)
                    PostProcessDrillSpanChanges(transactionContext, stack, drillSpan);
            }
        }

        private void PostProcessDrillSpanChanges(IStackupDataTransactionContext transactionContext, ILayerStack stack, IDrillSpan drillSpan)
        {
            // Correction happens only in the constrained editing mode, which is this editor's
            // default, and only when a corrector is available.
            if (EditingMode == EditingMode.Constrained && DrillSpanCorrector != null)
            {
                DrillSpanCorrectorPreference preference = DrillSpanCorrectorPreference.NoPreference;
                // A span with no tracked state gives null and keeps NoPreference.
                IEnumerable<string> modifiedProperties = transactionContext.TransactionStateTracker.GetState(drillSpan)?.GetModifiedProperties();

                if (modifiedProperties != null)
                {
                    // Type wins over StartLayerId, which wins over StopLayerId. For example, a
                    // span whose Type and StopLayerId both changed gets KeepType.
                    if (modifiedProperties.Contains(nameof(IDrillSpan.Type)))
                        preference = DrillSpanCorrectorPreference.KeepType;
                    else if (modifiedProperties.Contains(nameof(IDrillSpan.StartLayerId)))
                        preference = DrillSpanCorrectorPreference.KeepStartLayer;
                    else if (modifiedProperties.Contains(nameof(IDrillSpan.StopLayerId)))
                        preference = DrillSpanCorrectorPreference.KeepStopLayer;
                }

                // Every drill span is handed to the corrector in constrained mode, including
                // unchanged ones, which get NoPreference.
                DrillSpanCorrector.CorrectDrillSpan(transactionContext.StackupDataModel, drillSpan.DrillSpanId, preference);
            }
        }

        #endregion Post-processing
	}
}
