/*
 * Exposes edit operations on the stackup's transmission lines and, after each data transaction,
 * reconciles every transmission line with the rest of the stackup. Each public edit opens an
 * editor scope, validates against the scope's stackup, changes the data model, inserts a template
 * when needed and completes the scope. After changes, PostProcessDataChangesImpl visits every
 * transmission line. Disabled or superseded lines have their computed results cleared. The rest go
 * to the lazily created corrector, with a preference picked from editor settings and from the
 * properties changed in the transaction.
 */
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Mapping;
using Melnotro.ImpedanceCalculator;
using Melnotro.LayerStackManager.Implementation.Correctors;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Document.Configuration;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Structures;

using System;
using System.Linq;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    public class TransmissionLineEditorBase : StackupEntityEditorBase, ITransmissionLineEditorInternal
    {
        /// <summary>
        /// Lazy defers the virtual CreateTransmissionLineCorrector call until first use, so a
        /// derived class's override runs on a fully constructed object instead of from inside this
        /// constructor.
        /// </summary>
        private readonly Lazy<ITransmissionLineCorrector> transmissionLineCorrector;
        private readonly IMapper dataMapper;

        public TransmissionLineEditorBase(IStackupDocumentInternal document) : base(document)
        {
            transmissionLineCorrector = new Lazy<ITransmissionLineCorrector>(CreateTransmissionLineCorrector);
            var mapperProvider = document.GetDocumentContainer().Resolve<IMapperProvider>();
            // The mapper comes from the document's own container under Config.DocumentDataMapping,
            // so GetTransmissionLineData copies fields the same way as other document data
            // mapping.
            dataMapper = mapperProvider.GetMapper(Config.DocumentDataMapping);
        }

        /// <summary>
        /// AutoCorrect is the mode in which PostProcessTransmissionLineChanges calls the corrector;
        /// in any other editing mode lines are left as edited.
        /// </summary>
        protected override EditingMode DefaultEditingMode => EditingMode.AutoCorrect;

        public ITransmissionLineCorrector TransmissionLineCorrector => transmissionLineCorrector.Value;

        protected virtual ITransmissionLineCorrector CreateTransmissionLineCorrector() =>
            new DefaultTransmissionLineCorrector(Document);

        public bool CanUseForSignal(TransmissionLineId transmissionLineId)
        {
            return DocumentServices.TransmissionLineCalculator.CanUseForSignal(transmissionLineId);
        }

        public bool CanUseForSignalPlating(TransmissionLineId transmissionLineId)
        {
            return DocumentServices.TransmissionLineCalculator.CanUseForSignalPlating(transmissionLineId);
        }

        public bool CanUpdateTransmissionLine(ITransmissionLineData transmissionLineData)
        {
            // Checks against the document's current stackup, not a transaction copy; a null
            // validation message means the update is allowed.
            return ValidateUpdateTransmissionLineOperation(Document.Stackup, transmissionLineData) == null;
        }

        public virtual void UpdateTransmissionLine(ITransmissionLineData transmissionLineData)
        {
            using (var editorScope = BeginEditorScope())
            {
                // Validation repeats inside the scope against the scope's stackup, so the check
                // sees the state the change will be applied to; on failure the exception leaves
                // the scope without Complete being called.
                var validationError = ValidateUpdateTransmissionLineOperation(editorScope.Stackup, transmissionLineData);
                if (validationError != null)
                    throw new Exception(validationError);

                UpdateTransmissionLineOperation(editorScope.StackupDataModel, transmissionLineData);

                // Runs after the update so the template check sees the modified data model of the
                // line's stack.
                InsertTemplateIfRequired(editorScope.StackupDataModel, transmissionLineData.Id.StackId);

                editorScope.Complete();
            }
        }

        public TransmissionLineData GetTransmissionLineData(TransmissionLineId transmissionLineId)
        {
            // An unknown id yields null rather than an exception.
            var transmissionLineBase = Document.Stackup.TransmissionLines.GetByKey(transmissionLineId);
            if (transmissionLineBase == null)
                return null;

            var transmissionLineData = new TransmissionLineData();
            dataMapper.Map(transmissionLineBase, transmissionLineData);
            // The Id is set after mapping so the result always carries the key of the source line,
            // whatever the mapping copies.
            transmissionLineData.Id = transmissionLineBase.Id;
            return transmissionLineData;
        }

        protected virtual string ValidateUpdateTransmissionLineOperation(IStackup stackup,
            ITransmissionLineData transmissionLineData)
        {
            // The base rule only requires the line to exist; derived editors can add checks by
            // overriding.
            if (!stackup.TransmissionLines.ContainsKey(transmissionLineData.Id))
                return $"Transmission line not found: {transmissionLineData.Id}";

            return null;
        }

        protected virtual void UpdateTransmissionLineOperation(
            StackupDataModel stackupDataModel,
            ITransmissionLineData transmissionLineData)
        {
            stackupDataModel.UpdateTransmissionLine(transmissionLineData.Id, transmissionLineData);
        }

        protected override void PostProcessDataChangesImpl(IStackupDataTransactionContext transactionContext)
        {
            base.PostProcessDataChangesImpl(transactionContext);

            foreach (var t in transactionContext.Stackup.TransmissionLines)
            {
                // A line that is disabled, or whose id resolves through GetActualTransmissionLine
                // to a different instance, is not the one in effect, so its configuration,
                // electric parameters and calculation error are reset and no correction runs for
                // it.
                if (!t.IsEnabled || !ReferenceEquals(transactionContext.Stackup.GetActualTransmissionLine(t.Id), t))
                {
                    transactionContext.StackupDataModel.UpdateTransmissionLineConfiguration(t.Id, null);
                    transactionContext.StackupDataModel.UpdateTransmissionLineElectricParameters(t.Id,
                        new TLElectricParameters());
                    transactionContext.StackupDataModel.UpdateTransmissionLineCalculationError(t.Id, null);
                }
                else
                    PostProcessTransmissionLineChanges(transactionContext, t);
            }
        }

        private void PostProcessTransmissionLineChanges(IStackupDataTransactionContext transactionContext,
            ITransmissionLine transmissionLine)
        {
            // The null check on TransmissionLineCorrector lets an override of
            // CreateTransmissionLineCorrector return null to turn correction off.
            if (EditingMode == EditingMode.AutoCorrect && TransmissionLineCorrector != null)
            {
                var preference = TransmissionLineCorrectorPreference.NoPreference;
                // Null when the tracker has no state for this line in the transaction, which sends
                // control to the layer-order check below unless the reset setting applies.
                var modifiedProperties = transactionContext.TransactionStateTracker
                    .GetState(transmissionLine)?.GetModifiedProperties();
                var forceCorrection = transactionContext.EditorSettings.TransmissionLineEditorSettings.ForceCorrection;
                bool resetLayerRef = false;

                // Preference priority: the reset setting wins; otherwise a user edit of a
                // reference layer is kept (top before bottom) unless ForceCorrection is on;
                // otherwise reference layers are reset only if their layer order changed.
                if (transactionContext.EditorSettings.TransmissionLineEditorSettings.ResetCoplanarReferenceLayers)
                {
                    preference = TransmissionLineCorrectorPreference.ResetLayerRef;
                    resetLayerRef = true;
                }
                else if (modifiedProperties != null && !forceCorrection)
                {
                    // When both TopRefLayerId and BottomRefLayerId were modified, only the top
                    // reference is kept.
                    if (modifiedProperties.Contains("TopRefLayerId"))
                        preference = TransmissionLineCorrectorPreference.KeepTopRef;
                    else if (modifiedProperties.Contains("BottomRefLayerId"))
                        preference = TransmissionLineCorrectorPreference.KeepBottomRef;
                }
                else
                {
                    // Reached when the line itself was not modified or ForceCorrection is set; the
                    // reference ids are resolved to layer objects of the line's stack so their
                    // tracker state can be read.
                    var layers = transactionContext.Stackup.GetLayersOfStack(transmissionLine.Id.StackId)?.ToArray();
                    var topRefLayer = layers?.FirstOrDefault(l => transmissionLine.TopRefLayerId == l.Id);
                    var bottomRefLayer = layers?.FirstOrDefault(l => transmissionLine.BottomRefLayerId == l.Id);
                    // Any one of the three checks is enough to reset the reference layers; a
                    // missing reference layer makes its own order check false.
                    if (IsLayerOrderWasModified(transactionContext, topRefLayer) ||
                        IsLayerOrderWasModified(transactionContext, bottomRefLayer) ||
                        IsLayerBottomPositionChanged(transactionContext, bottomRefLayer, transmissionLine))
                    {
                        preference = TransmissionLineCorrectorPreference.ResetLayerRef;
                        resetLayerRef = true;
                    }
                }

                // resetLayerRef mirrors the ResetLayerRef preference and is passed as well as the
                // preference.
                TransmissionLineCorrector.CorrectTransmissionLine(
                    transactionContext.StackupDataModel, transmissionLine, preference, resetLayerRef);
            }
        }

        private bool IsLayerBottomPositionChanged(IStackupDataTransactionContext transactionContext,
            ILayer bottomRefLayer, ITransmissionLine transmissionLine)
        {
            // Only applies when no bottom reference layer was found; a line with a bottom
            // reference returns false here and relies on IsLayerOrderWasModified instead.
            if (bottomRefLayer != null)
                return false;

            if (transmissionLine == null)
                return false;

            var stackLayers = transactionContext.Stackup.GetLayerStackInfo(transmissionLine.Id.StackId);
            // The stack's bottom electric layer stands in for the missing bottom reference.
            var bottomLayer = stackLayers?.BotElectricLayer;

            if (bottomLayer == null)
                return false;

            var layerState = transactionContext.TransactionStateTracker.GetState(bottomLayer);
            if (layerState is null)
                return false;

            var modifiedLayerProperties = layerState.GetModifiedProperties()?.ToArray();
            // True only when LayerNumber is among the modified properties and its original value
            // was not null; a null original does not count as a move.
            return modifiedLayerProperties != null && modifiedLayerProperties.Contains("LayerNumber")
                   && layerState.GetOriginalProperty("LayerNumber") != null;
        }

        private bool IsLayerOrderWasModified(IStackupDataTransactionContext transactionContext,
            ILayer layer)
        {
            if (layer == null)
                return false;

            var layerState = transactionContext.TransactionStateTracker.GetState(layer);
            if (layerState is null)
                return false;

            var modifiedLayerProperties = layerState.GetModifiedProperties()?.ToArray();
            // Same LayerNumber test as IsLayerBottomPositionChanged, applied to a given reference
            // layer; a null layer or untracked layer gives false.
            return modifiedLayerProperties != null && modifiedLayerProperties.Contains("LayerNumber")
                                                   && layerState.GetOriginalProperty("LayerNumber") != null;
        }
    }
}
