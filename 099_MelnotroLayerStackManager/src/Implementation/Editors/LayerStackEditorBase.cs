/*
 * Public editing API for the layer stacks of a stackup document, built on a shared sequence. Each
 * mutating call opens an editor scope, runs a validator against the scope's stackup, applies the
 * matching virtual operation to the scope's data model, then calls Complete on the scope. Each
 * Can* method runs the same validator against Document.Stackup instead, and reports true when the
 * validator returns null. A validator returns an error string or null. A non-null error is thrown
 * only outside silent mode; in silent mode the operation runs anyway. UpdateStack adds a dialog
 * step that can delete bikini coverlays before the update is validated.
 */
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.LayerStackManager.Implementation.Interaction;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Properties;
using Melnotro.LayerStackManager.Services;
using System;
using System.Linq;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    public abstract class LayerStackEditorBase : StackupEntityEditorBase, ILayerStackEditorInternal
    {
        public LayerStackEditorBase(IStackupDocumentInternal document)
            : base(document)
        {
        }

        #region Insert Default Stack
        /// <summary>
        /// Reads Document.Stackup directly, so no editor scope is opened; the answer holds only for
        /// the document's current state.
        /// </summary>
        public bool CanInsertDefaultStack(Guid? refStackId, bool insertBefore)
        {
            var stackup = Document.Stackup;
            return ValidateInsertDefaultStackOperation(stackup, refStackId, insertBefore) == null;
        }

        public ILayerStack InsertDefaultStack(Guid? refStackId, bool insertBefore, Guid? stackId = null)
        {
            // The setup callback sets ResetCoplanarReferenceLayers on the scope's settings as it
            // is opened.
            using var scope = BeginEditorScope(scope =>
            {
                scope.TransmissionLineEditorSettings.ResetCoplanarReferenceLayers = true;
            }, null);

            // The flag is set again on the opened scope's EditorSettings; InsertStack relies on
            // the callback alone.
            scope.EditorSettings.TransmissionLineEditorSettings.ResetCoplanarReferenceLayers = true;

            string validateError = ValidateInsertDefaultStackOperation(scope.Stackup, refStackId, insertBefore);
            // In silent mode a validation error is dropped, and the insert below still runs with
            // the same arguments.
            if (validateError != null && !Document.IsSilentMode)
            {
                throw new Exception(validateError);
            }

            // The result comes straight from the data model's InsertLayerStack, so callers get the
            // stack object it created.
            var res = InsertDefaultStackOperation(scope.StackupDataModel, refStackId, insertBefore, stackId);
            scope.Complete();

            return res;
        }
        #endregion

        #region Insert Stack
        /// <summary>
        /// Validation covers the id, the reference stack and duplicates, but not the contents of
        /// layerStackData.
        /// </summary>
        public bool CanInsertStack(ILayerStackData layerStackData, Guid? refStackId, bool insertBefore)
        {
            var stackup = Document.Stackup;
            return ValidateInsertStackOperation(stackup, layerStackData, refStackId, insertBefore) == null;
        }

        public ILayerStack InsertStack(ILayerStackData layerStackData, Guid? refStackId, bool insertBefore)
        {
            using var scope = BeginEditorScope(scope =>
            {
                scope.TransmissionLineEditorSettings.ResetCoplanarReferenceLayers = true;
            }, null);

            string validateError = ValidateInsertStackOperation(scope.Stackup, layerStackData, refStackId, insertBefore);
            if (validateError != null && !Document.IsSilentMode)
            {
                throw new Exception(validateError);
            }

            var res = InsertStackOperation(scope.StackupDataModel, layerStackData, refStackId, insertBefore);
            scope.Complete();

            return res;
        }
        #endregion

        #region Move Stack
        public bool CanMoveStack(Guid stackId, Guid refStackId, bool insertBefore)
        {
            var stackup = Document.Stackup;
            return ValidateMoveStackOperation(stackup, stackId, refStackId, insertBefore) == null;
        }

        public void MoveStack(Guid stackId, Guid refStackId, bool insertBefore)
        {
            // Move, update and delete open a scope without the coplanar-reference setup used by
            // the insert methods.
            using var scope = BeginEditorScope();

            string validateError = ValidateMoveStackOperation(scope.Stackup, stackId, refStackId, insertBefore);
            if (validateError != null && !Document.IsSilentMode)
            {
                throw new Exception(validateError);
            }

            MoveStackOperation(scope.StackupDataModel, stackId, refStackId, insertBefore);
            scope.Complete();
        }
        #endregion

        #region Update Stack
        public bool CanUpdateStack(ILayerStackData layerStackData)
        {
            var stackup = Document.Stackup;
            return ValidateUpdateStackOperation(stackup, layerStackData) == null;
        }

        public void UpdateStack(ILayerStackData layerStackData)
        {
            using var scope = BeginEditorScope();

            // The null-conditional chain yields null when the stackup or its stacks are absent; in
            // that case the coverlay prompt is skipped.
            var currentStack = scope.StackupDataModel.Stackup?.Stacks?.Dictionary.GetOrDefault(layerStackData.Id, null);
            // The prompt only applies when a flex stack is being switched to non-flex.
            if (currentStack != null && currentStack.IsFlex && !layerStackData.IsFlex)
            {
                var bikiniCoverlays = currentStack.LayerStackInfo.AllLayers.Where(x => x.IsBikiniCoverlay()).ToList();
                if (bikiniCoverlays.Count > 0)
                {
                    // Prompt: remove coverlays from all stacks, from this stack only, or cancel.
                    var buttons = bikiniCoverlays.Any(x => x.IsShared)
                        ?
                        new[]
                        {
                            new Tuple<DialogProcessResult, string>(DialogProcessResult.No, Resources.Dialog_RemoveSharedLayer_AllStacks),
                            new Tuple<DialogProcessResult, string>(DialogProcessResult.Yes, Resources.Dialog_RemoveSharedLayer_Current),
                            new Tuple<DialogProcessResult, string>(DialogProcessResult.Cancel, Resources.Dialog_RemoveSharedLayer_Cancel)
                        }
                        :
                        new[]
                        {
                            new Tuple<DialogProcessResult, string>(DialogProcessResult.Yes, Resources.Dialog_RemoveNonSharedLayer),
                            new Tuple<DialogProcessResult, string>(DialogProcessResult.Cancel, Resources.Dialog_RemoveSharedLayer_Cancel)
                        };

                    var prompt = new DialogProcessContextEx(
                        Resources.Messaging_Stackup_SwitchOffFlexModeTitle,
                        Resources.Messaging_Stackup_SwitchOffFlexModeDescription1 + Environment.NewLine +
                        Resources.Messaging_Stackup_SwitchOffFlexModeDescription2,
                        DialogProcessResult.Cancel,
                        buttons);

                    var process = Document.InteractiveProcessFactory.CreateFor(prompt);
                    process.Run();

                    // Cancelling, or closing without a result, returns before validation and
                    // before Complete, so the update is not applied.
                    if (process.Context.Result == DialogProcessResult.Cancel || !process.Context.Result.HasValue)
                        return;

                    // Each coverlay is deleted with the third argument set to Result != No. For
                    // example, choosing "all stacks" passes false, and choosing "current" or the
                    // non-shared option passes true. These deletions run before the update is
                    // validated.
                    foreach (var coverlay in bikiniCoverlays)
                        DocumentServices.LayerEditor.DeleteLayerOperation(scope.StackupDataModel, coverlay.LayerId, process.Context.Result != DialogProcessResult.No, false);
                }
            }

            string validateError = ValidateUpdateStackOperation(scope.Stackup, layerStackData);
            if (validateError != null && !Document.IsSilentMode)
            {
                throw new Exception(validateError);
            }
            UpdateStackOperation(scope.StackupDataModel, layerStackData);
            scope.Complete();
        }
        #endregion

        #region Delete Stack
        public bool CanDeleteStack(Guid stackId)
        {
            var stackup = Document.Stackup;
            return ValidateDeleteStackOperation(stackup, stackId) == null;
        }

        public void DeleteStack(Guid stackId)
        {
            using var scope = BeginEditorScope();

            string validateError = ValidateDeleteStackOperation(scope.Stackup, stackId);
            if (validateError != null && !Document.IsSilentMode)
            {
                throw new Exception(validateError);
            }
            DeleteStackOperation(scope.StackupDataModel, stackId);
            scope.Complete();
        }
        #endregion

        #region Operations
        /// <summary>
        /// A null refStackId is accepted; only a supplied reference id must exist. insertBefore is
        /// not checked.
        /// </summary>
        protected virtual string ValidateInsertDefaultStackOperation(IStackup stackup, Guid? refStackId, bool insertBefore)
        {
            if (refStackId != null && !stackup.Stacks.ContainsKey(refStackId.Value))
            {
                return $"Reference stack not found: {refStackId.Value}";
            }

            return null;
        }

        protected virtual ILayerStack InsertDefaultStackOperation(StackupDataModel stackupDataModel, Guid? refStackId, bool insertBefore, Guid? stackId = null)
        {
            var stackup = stackupDataModel.Stackup;

            // Stack type
            var stackType = stackup.Stacks.Count == 0 ? LayerStackType.BoardLayerStack : LayerStackType.BoardRegionLayerStack;

            // Stack data
            var layerStackData = CreateDefaultStackData(stackup, stackType, stackId);

            // Insert
            return stackupDataModel.InsertLayerStack(layerStackData.Id, layerStackData, refStackId, insertBefore);
        }

        /// <summary>
        /// The checks run in order and the first failure is returned: empty id, then a missing
        /// reference, then a duplicate id.
        /// </summary>
        protected virtual string ValidateInsertStackOperation(IStackup stackup, ILayerStackData layerStackData, Guid? refStackId, bool insertBefore)
        {
            // Stack id
            if (layerStackData.Id.Equals(Guid.Empty))
            {
                return "Stack id can not be empty";
            }

            if (refStackId != null && !stackup.Stacks.ContainsKey(refStackId.Value))
            {
                return $"Reference stack not found: {refStackId.Value}";
            }

            if (stackup.Stacks.ContainsKey(layerStackData.Id))
            {
                return $"Duplicate stack id: {layerStackData.Id}";
            }
            return null;
        }

        /// <summary>
        /// The id stored in layerStackData is passed as the key, so the stack keeps the id its data
        /// carries.
        /// </summary>
        protected virtual ILayerStack InsertStackOperation(StackupDataModel stackupDataModel, ILayerStackData layerStackData, Guid? refStackId, bool insertBefore)
        {
            // Insert
            return stackupDataModel.InsertLayerStack(layerStackData.Id, layerStackData, refStackId, insertBefore);
        }

        /// <summary>
        /// Both the moved stack and the reference stack must already exist.
        /// </summary>
        protected virtual string ValidateMoveStackOperation(IStackup stackup, Guid stackId, Guid refStackId, bool insertBefore)
        {
            if (!stackup.Stacks.ContainsKey(stackId))
            {
                return $"Stack not found: {stackId}";
            }

            if (!stackup.Stacks.ContainsKey(refStackId))
            {
                return $"Reference stack not found: {refStackId}";
            }

            return null;
        }

        /// <summary>
        /// insertBefore picks which side of refStackId the stack lands on; that placement is left
        /// to the data model.
        /// </summary>
        protected virtual void MoveStackOperation(StackupDataModel stackupDataModel, Guid stackId, Guid refStackId, bool insertBefore)
        {
            stackupDataModel.MoveLayerStack(stackId, refStackId, insertBefore);
        }

        /// <summary>
        /// Only existence is checked; flex changes are handled separately by UpdateStack's prompt.
        /// </summary>
        protected virtual string ValidateUpdateStackOperation(IStackup stackup, ILayerStackData layerStackData)
        {
            if (!stackup.Stacks.ContainsKey(layerStackData.Id))
            {
                return $"Stack not found: {layerStackData.Id}";
            }

            return null;
        }

        protected virtual void UpdateStackOperation(StackupDataModel stackupDataModel, ILayerStackData layerStackData)
        {
            stackupDataModel.UpdateLayerStack(layerStackData.Id, layerStackData);
        }

        /// <summary>
        /// The two checks together stop deletion of the last remaining stack. For example, with one
        /// stack present, deleting it returns the "default stack" error.
        /// </summary>
        protected virtual string ValidateDeleteStackOperation(IStackup stackup, Guid stackId)
        {
            if (!stackup.Stacks.ContainsKey(stackId))
            {
                return $"Stack not found: {stackId}";
            }

            if (stackup.Stacks.ContainsKey(stackId) && stackup.Stacks.Count == 1)
            {
                return "Removing default stack is not allowed";
            }

            return null;
        }

        protected virtual void DeleteStackOperation(StackupDataModel stackupDataModel, Guid stackId)
        {
            stackupDataModel.DeleteLayerStack(stackId);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Only Id and Name are filled here; every other field keeps whatever LayerStackData
        /// initialises it to.
        /// </summary>
        protected virtual LayerStackData CreateDefaultStackData(IStackup stackup, LayerStackType stackType, Guid? stackId = null)
        {
            var res = new LayerStackData();

            // A caller-supplied id is used as given; otherwise a fresh Guid is generated.
            res.Id = stackId ?? Guid.NewGuid();
            res.Name = CreateNewStackName(stackup, stackType);
            return res;
        }

        /// <summary>
        /// Names other than the board stack's take the form "Stack" plus the lowest number whose
        /// name is not already in use, compared case-insensitively.
        /// </summary>
        protected virtual string CreateNewStackName(IStackup stackup, LayerStackType stackType)
        {
            // Default names
            if (stackType == LayerStackType.BoardLayerStack)
            {
                return "Main Board Stack";
            }

            // Auto-generated name
            var baseName = "Stack";

            // count starts at 0 and is incremented before use, so the first candidate is Stack1.
            // For example, with existing names "stack1" and "Stack3", Stack1 matches and Stack2 is
            // returned.
            int count = 0;
            string name;

            do
            {
                count++;
                name = $"{baseName}{count}";
            }
            while (stackup.Stacks.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)));

            return name;
        }
        #endregion
    }
}
