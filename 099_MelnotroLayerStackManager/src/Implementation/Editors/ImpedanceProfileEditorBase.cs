/*
 * Adds, moves, updates, deletes and exports the impedance profiles of a stackup, with a Can method
 * and an action method for each operation. A Can method passes Document.Stackup to a protected
 * virtual validator and returns true when that validator returns null. The matching action method
 * opens an editor scope and runs the same validator again, this time on the scope's stackup. If
 * the validator returns a message, it throws an Exception with that message; otherwise it calls a
 * protected virtual operation on the scope's data model and completes the scope. Derived classes
 * change the rules or the behaviour by overriding these validator and operation pairs.
 */
using System;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Services;
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager.Implementation.DataSource;
using System.Linq;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    /// <summary>
    /// Validators follow one convention: null means the operation is allowed, and any other value
    /// is the error text. Both the Can methods and the exceptions thrown by the action methods
    /// depend on it.
    /// </summary>
    public class ImpedanceProfileEditorBase : StackupEntityEditorBase, IImpedanceProfileEditorInternal
    {
        public ImpedanceProfileEditorBase(IStackupDocumentInternal document) : base(document)
        {

        }

        public bool CanInsertDefaultImpedanceProfile(ImpedanceProfileType type, Guid? refImpedanceProfileId, bool insertBefore)
        {
            // Validates against the document's current stackup without opening a scope, so callers
            // such as command-enable checks can query it without starting an edit.
            var error = ValidateInsertDefaultImpedanceProfileOperation(Document.Stackup, type, refImpedanceProfileId, insertBefore);
            return error == null;
        }

        public IImpedanceProfile InsertDefaultImpedanceProfile(ImpedanceProfileType type, Guid? refImpedanceProfileId, bool insertBefore)
        {
            using (var scope = BeginEditorScope())
            {
                // The check is repeated inside the scope against scope.Stackup, so the stackup
                // being validated is the same one the operation then edits, whatever a caller did
                // with an earlier Can result.
                var error = ValidateInsertDefaultImpedanceProfileOperation(scope.Stackup, type, refImpedanceProfileId, insertBefore);
                if (error != null)
                {
                    // Throwing here leaves the using block before scope.Complete is reached, so
                    // the scope is disposed without being completed.
                    throw new Exception(error);
                }

                var impedanceProfile = InsertDefaultImpedanceProfileOperation(scope.StackupDataModel, type, refImpedanceProfileId, insertBefore);
                // Complete is called only after the operation returns; if the operation throws,
                // the scope is disposed uncompleted, just as on a validation error.
                scope.Complete();
                return impedanceProfile;
            }
        }

        public bool CanInsertImpedanceProfile(IImpedanceProfileData impedanceProfileData, Guid? refImpedanceProfileId, bool insertBefore)
        {
            var error = ValidateInsertImpedanceProfileOperation(Document.Stackup, impedanceProfileData, refImpedanceProfileId, insertBefore);
            return error == null;
        }

        public IImpedanceProfile InsertImpedanceProfile(IImpedanceProfileData impedanceProfileData, Guid? refImpedanceProfileId, bool insertBefore)
        {
            using (var scope = BeginEditorScope())
            {
                var error = ValidateInsertImpedanceProfileOperation(scope.Stackup, impedanceProfileData, refImpedanceProfileId, insertBefore);
                if (error != null)
                {
                    throw new Exception(error);
                }

                var impedanceProfile = InsertImpedanceProfileOperation(scope.StackupDataModel, impedanceProfileData, refImpedanceProfileId, insertBefore);
                scope.Complete();
                return impedanceProfile;
            }
        }

        public bool CanMoveImpedanceProfile(Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore)
        {
            var error = ValidateMoveImpedanceProfileOperation(Document.Stackup, impedanceProfileId, refImpedanceProfileId, insertBefore);
            return error == null;
        }

        public void MoveImpedanceProfile(Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore)
        {
            using (var scope = BeginEditorScope())
            {
                var error = ValidateMoveImpedanceProfileOperation(scope.Stackup, impedanceProfileId, refImpedanceProfileId, insertBefore);
                if (error != null)
                {
                    throw new Exception(error);
                }

                MoveImpedanceProfileOperation(scope.StackupDataModel, impedanceProfileId, refImpedanceProfileId, insertBefore);
                scope.Complete();
            }
        }

        public bool CanUpdateImpedanceProfile(IImpedanceProfileData impedanceProfileData)
        {
            var error = ValidateUpdateImpedanceProfileOperation(Document.Stackup, impedanceProfileData);
            return error == null;
        }

        public void UpdateImpedanceProfile(IImpedanceProfileData impedanceProfileData)
        {
            using (var scope = BeginEditorScope())
            {
                var error = ValidateUpdateImpedanceProfileOperation(scope.Stackup, impedanceProfileData);
                if (error != null)
                {
                    throw new Exception(error);
                }

                UpdateImpedanceProfileOperation(scope.StackupDataModel, impedanceProfileData);
                scope.Complete();
            }
        }

        public bool CanDeleteImpedanceProfile(Guid impedanceProfileId)
        {
            var error = ValidateDeleteImpedanceProfileOperation(Document.Stackup, impedanceProfileId);
            return error == null;
        }

        public void DeleteImpedanceProfile(Guid impedanceProfileId)
        {
            using (var scope = BeginEditorScope())
            {
                var error = ValidateDeleteImpedanceProfileOperation(scope.Stackup, impedanceProfileId);
                if (error != null)
                {
                    throw new Exception(error);
                }

                DeleteImpedanceProfileOperation(scope.StackupDataModel, impedanceProfileId);
                scope.Complete();
            }
        }

        /// <summary>
        /// The base version always returns null, so any type and any reference id, including null,
        /// passes; only overrides can reject a default insert.
        /// </summary>
        protected virtual string ValidateInsertDefaultImpedanceProfileOperation(IStackup stackup, ImpedanceProfileType type, Guid? refImpedanceProfileId, bool insertBefore)
        {
            return null;
        }

        protected virtual IImpedanceProfile InsertDefaultImpedanceProfileOperation(StackupDataModel stackupDataModel, ImpedanceProfileType type, Guid? refImpedanceProfileId, bool insertBefore)
        {
            // The profile is inserted before naming starts because the info service resolves names
            // by profile id, which must already exist in the data model.
            var stackup = stackupDataModel.Stackup;
            var impedanceProfileData = CreateDefaultImpedanceProfileData(stackup, type);
            var newImpedanceProfile = stackupDataModel.InsertImpedanceProfile(impedanceProfileData.Id, impedanceProfileData, refImpedanceProfileId, insertBefore);

            string displayName;
            int impedanceProfileNumber = 0;
            // Each pass refreshes the auto name and reads back the display name; from the second
            // pass on, the pass number is also written as the custom name. For example, if the
            // first display name matches another profile's, pass two sets the custom name "2", and
            // a further clash gives "3". Display names are compared case-insensitively against
            // every profile except the new one.
            do
            {
                // The auto name is recomputed on every pass, not once, so it is reapplied each
                // time before the display name is read.
                var autoName = stackupDataModel.StackupInfoService.GetImpedanceProfileAutoName(newImpedanceProfile.Id);
                stackupDataModel.UpdateImpedanceProfileAutoName(newImpedanceProfile.Id, autoName);
                impedanceProfileNumber++;
                if (impedanceProfileNumber > 1)
                {
                    stackupDataModel.UpdateImpedanceProfileCustomName(newImpedanceProfile.Id, impedanceProfileNumber.ToString());
                }
                displayName = stackupDataModel.StackupInfoService.GetImpedanceProfileDisplayName(newImpedanceProfile.Id);
            }
            while (stackup.ImpedanceProfiles.Any(ip => ip != newImpedanceProfile && string.Equals(stackupDataModel.StackupInfoService.GetImpedanceProfileDisplayName(ip.Id), displayName, StringComparison.OrdinalIgnoreCase)));
            return newImpedanceProfile;
        }

        protected virtual string ValidateInsertImpedanceProfileOperation(IStackup stackup, IImpedanceProfileData impedanceProfileData, Guid? refImpedanceProfileId, bool insertBefore)
        {
            // Profiles are keyed by id, so Guid.Empty is refused outright; callers must assign a
            // real id, as CreateDefaultImpedanceProfileData does with Guid.NewGuid.
            if (impedanceProfileData.Id.Equals(Guid.Empty))
            {
                return "Impedance profile id can not be empty";
            }
            // An id that is already present is reported as a duplicate, with the id shown in the
            // message. The reference id and insertBefore are not examined by the base rules.
            if (stackup.ImpedanceProfiles.ContainsKey(impedanceProfileData.Id))
            {
                return $"Duplicate impedance profile id: {impedanceProfileData.Id}";
            }
            return null;
        }

        /// <summary>
        /// Inserts the caller's data unchanged; unlike the default insert, no auto or custom name
        /// is assigned here.
        /// </summary>
        protected virtual IImpedanceProfile InsertImpedanceProfileOperation(StackupDataModel stackupDataModel, IImpedanceProfileData impedanceProfileData, Guid? refImpedanceProfileId, bool insertBefore)
        {
            return stackupDataModel.InsertImpedanceProfile(impedanceProfileData.Id, impedanceProfileData, refImpedanceProfileId, insertBefore);
        }

        protected virtual string ValidateMoveImpedanceProfileOperation(IStackup stackup, Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore)
        {
            // Both ids must already be in the stackup. Unlike insert, the reference id here is not
            // nullable, so a move always needs an existing anchor profile.
            if (!stackup.ImpedanceProfiles.ContainsKey(impedanceProfileId))
            {
                return $"Impedance profile not found: {impedanceProfileId}";
            }
            if (!stackup.ImpedanceProfiles.ContainsKey(refImpedanceProfileId))
            {
                return $"Reference impedance profile not found: {refImpedanceProfileId}";
            }
            return null;
        }

        protected virtual void MoveImpedanceProfileOperation(StackupDataModel stackupDataModel, Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore)
        {
            stackupDataModel.MoveImpedanceProfile(impedanceProfileId, refImpedanceProfileId, insertBefore);
        }

        protected virtual string ValidateUpdateImpedanceProfileOperation(IStackup stackup, IImpedanceProfileData impedanceProfileData)
        {
            // Only the id is checked for existence; the other contents of the data are passed to
            // the data model without base-level validation.
            if (!stackup.ImpedanceProfiles.ContainsKey(impedanceProfileData.Id))
            {
                return $"Impedance profile not found: {impedanceProfileData.Id}";
            }
            return null;
        }

        /// <summary>
        /// The update is addressed by impedanceProfileData.Id, so the data object both selects the
        /// profile and supplies its new values.
        /// </summary>
        protected virtual void UpdateImpedanceProfileOperation(StackupDataModel stackupDataModel, IImpedanceProfileData impedanceProfileData)
        {
            stackupDataModel.UpdateImpedanceProfile(impedanceProfileData.Id, impedanceProfileData);
        }

        protected virtual string ValidateDeleteImpedanceProfileOperation(IStackup stackup, Guid impedanceProfileId)
        {
            if (!stackup.ImpedanceProfiles.ContainsKey(impedanceProfileId))
            {
                return $"Impedance profile not found: {impedanceProfileId}";
            }
            return null;
        }

        /// <summary>
        /// Deletion goes straight to the data model; the base validator has already ensured the id
        /// exists.
        /// </summary>
        protected virtual void DeleteImpedanceProfileOperation(StackupDataModel stackupDataModel, Guid impedanceProfileId)
        {
            stackupDataModel.DeleteImpedanceProfile(impedanceProfileId);
        }

        /// <summary>
        /// Builds data with a fresh random id, so it passes the insert id checks, plus the given
        /// type, a 50 ohm impedance and a 10 percent tolerance. The tolerance product is cast to
        /// RelativePercentValue to fit the property.
        /// </summary>
        protected virtual ImpedanceProfileData CreateDefaultImpedanceProfileData(IStackup stackup, ImpedanceProfileType type)
        {
            var impedanceProfileData = new ImpedanceProfileData()
            {
                Id = Guid.NewGuid(),
                Type = type,
                Impedance = 50 * ElectricResistance.Ohm,
                Tolerance = (RelativePercentValue)(10 * Relative.Percent),
            };
            return impedanceProfileData;
        }

        /// <summary>
        /// Export uses the same existence rule as delete and update; the solution name is not part
        /// of validation.
        /// </summary>
        protected virtual string ValidateExportImpedanceProfileOperation(IStackup stackup, Guid impedanceProfileId)
        {
            if (!stackup.ImpedanceProfiles.ContainsKey(impedanceProfileId))
            {
                return $"Impedance profile not found: {impedanceProfileId}";
            }
            return null;
        }

        public bool CanExportImpedanceProfile(Guid impedanceProfileId)
        {
            var error = ValidateExportImpedanceProfileOperation(Document.Stackup, impedanceProfileId);
            return error == null;
        }

        /// <summary>
        /// Export runs inside an editor scope like the edits, so a validation failure or an export
        /// failure leaves the scope uncompleted.
        /// </summary>
        public void ExportImpedanceProfile(Guid impedanceProfileId, string solutionFullName)
        {
            using (var scope = BeginEditorScope())
            {
                var error = ValidateExportImpedanceProfileOperation(scope.Stackup, impedanceProfileId);
                if (error != null)
                {
                    throw new Exception(error);
                }

                ExportImpedanceProfileOperation(scope.StackupDataModel, impedanceProfileId, solutionFullName);
                scope.Complete();
            }
        }

        protected virtual void ExportImpedanceProfileOperation(StackupDataModel stackupDataModel, Guid impedanceProfileId, string solutionFullName)
        {
            // Delegates to the data model's export method, passing solutionFullName through
            // unchanged.
            stackupDataModel.ExportImpedanceProfileToSimbeor(impedanceProfileId, solutionFullName);
        }
    }
}
