/*
 * Base class for undoable steps kept by OperationsStack. Each instance holds a copy of the camera
 * state taken before the step and, once Finalize runs, the camera state after it. Subclasses
 * override Execute and Rollback to redo or undo their change, then call AfterExecute or
 * AfterRollback. Those restore the matching camera state and mark the document modified. Push
 * calls Finalize before storing an operation, and the operation on top of the undo stack may
 * absorb a new one when both share an appendable group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpPlugin.Parts;
using CSharpPlugin.Parts.Camera;
using RT_MBA.DataModel;

namespace CSharpPlugin.Operations
{
    public class Operation
    {
        /// <summary>
        /// Tags an operation so that consecutive steps can merge; under this CanAppend, only the
        /// keyboard offset and rotation groups listed in appendableGroups merge.
        /// </summary>
        public enum AppendingGroup
        {
            NoGroup,

            XOffsetByPanel,
            YOffsetByPanel,
            ZOffsetByPanel,

            RotationByPanel,
            OrientationByPanel,

            TypeByPanel,

            XOffsetByKeyboard,
            YOffsetByKeyboard,
            ZOffsetByKeyboard,

            RotationByKeyboard,
            OrientationByKeyboard,

            TypeByKeyboard
        };

        // link
        public OperationsStack ParentStack { get; private set; }

        // manual
        public CameraState CameraStateBefore { get; protected set; }
        public CameraState CameraStateAfter { get; protected set; }
        /// <summary>
        /// Set to NoGroup by this constructor; NoGroup is not in appendableGroups, so under the
        /// base CanAppend such operations are pushed separately.
        /// </summary>
        public AppendingGroup Group { get; protected set; }

        // set appendable groups here
        HashSet<AppendingGroup> appendableGroups = new HashSet<AppendingGroup>()
        {
            AppendingGroup.XOffsetByKeyboard,
            AppendingGroup.YOffsetByKeyboard,
            AppendingGroup.ZOffsetByKeyboard,
            AppendingGroup.RotationByKeyboard
        };

        public Operation(OperationsStack parentStack, CameraState cameraStateBefore)
        {
            ParentStack = parentStack;
            // A new CameraState is made so that later camera moves cannot alter the saved
            // snapshot; a null input leaves the operation with no camera restoring.
            CameraStateBefore = cameraStateBefore == null ? null : new CameraState(cameraStateBefore);
            Group = AppendingGroup.NoGroup;
        }

        /// <summary>
        /// Example: two XOffsetByKeyboard steps give true; two XOffsetByPanel steps give false,
        /// because that group is not in the set.
        /// </summary>
        public virtual bool CanAppend(Operation operation)
        {
            if (this.Group != operation.Group)
                return false;

            return appendableGroups.Contains(operation.Group);
        }

        public virtual void Append(Operation operation)
        {
        }

        public virtual void Finalize(out bool hasChanges)
        {
            // The after-state is captured only when a before-state exists, so camera restoring
            // covers both states or neither; hasChanges is always true here, and subclasses may
            // decide otherwise.
            if (CameraStateBefore != null)
                CameraStateAfter = new CameraState(ParentStack.DocumentViewInstance.CurrentCameraState);

            hasChanges = true;
        }

        protected virtual void AfterRollback()
        {
            ApplyCameraStateBefore();            
            ParentStack.DocumentViewInstance.Document.SetModified(true);
        }

        protected virtual void AfterExecute()
        {
            ApplyCameraStateAfter();
            ParentStack.DocumentViewInstance.Document.SetModified(true);
        }

        public void ApplyCameraStateBefore()
        {
            if (CameraStateBefore != null)
                ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_CameraApplyState, 0, 0, CameraStateBefore.AsString(), null, null));
        }

        public void ApplyCameraStateAfter()
        {
            if (CameraStateAfter != null)
                ParentStack.DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_CameraApplyState, 0, 0, CameraStateAfter.AsString(), null, null));
        }

        /// <summary>
        /// call AfterRollback() at last
        /// </summary>
        public virtual void Rollback()
        {
        }

        /// <summary>
        /// call AfterExecute() at last
        /// </summary>
        public virtual void Execute()
        {
        }

        public virtual bool HasChanges()
        {
            return true;
        }
    }
}
