/*
 * Applies a component variation change by passing the stored kind, target object, reference object
 * and parameter options to the project-level change helper. The options default to null when they
 * are not supplied.
 */
using DMObjectInteraction.Interfaces;
using RT_Workspace;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    class Modification_ChangeComponentVariation : Modification_ChangeObject
    {
        public Modification_ChangeComponentVariation(IDocument aTargetDocument, TModificationKind aModificationKind,  IDMObject aObjectToChange, IDMObject aReferenceObject, IUpdateParameterOptions aUpdateParameterOptions = null) 
            : base(aTargetDocument, aModificationKind, aObjectToChange, aReferenceObject, aUpdateParameterOptions)
        {
        }

        public override bool ECO_Action(TECO_Mode aMode)
        {
            // The target document's project, not the document itself, is handed to the helper, and
            // the helper's result is returned unchanged.
            return DMObjectHelper.ECO_ChangeObject(this.TargetDocument.DM_Project(), aMode, this.ModificationKind, this.objectToChange, this.referenceObject, updateParameterOptions);
        }
    }
}
