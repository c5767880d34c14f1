using RT_Workspace;
using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Creates the modification to change the pin attributes for a net on a schematic.
    /// A Pin Change Pair represents the direct changes that need to occur to
    /// ensure the net has the same pins as the reference net.
    /// </summary>
    class PinChangePair
    {
        ChangeManager ChangeManager { get; }
        INetItem Pin_Reference { get; }
        INetItem Pin_ToChange { get; }

        public IModification Modification_Add { get; }
        public IModification Modification_Remove { get; }
        
        /// <summary>
        /// A Pin Change Pair represents the add and remove modifications that need to occur
        /// to ensure the changing net has the same pins as the reference net.
        /// </summary>
        /// <param name="aChangeManager"></param>
        /// <param name="aModification_Add"></param>
        /// <param name="aModification_Remove"></param>
        /// <param name="aPin_ToChange"></param>
        /// <param name="aPin_Reference"></param>
        public PinChangePair(
            ChangeManager aChangeManager,
            IModification aModification_Add, IModification aModification_Remove
            , INetItem aPin_ToChange
            , INetItem aPin_Reference
            )
        {
            ChangeManager = aChangeManager;
            Modification_Add = aModification_Add;
            Modification_Remove = aModification_Remove;
            Pin_ToChange = aPin_ToChange;
            Pin_Reference = aPin_Reference;
        }

        /// <summary>
        /// The edit targets the document of the remove modification, which is the schematic that
        /// holds Pin_ToChange.
        /// </summary>
        IDocument TargetDocument { get { return Modification_Remove.GetTargetDocument(); } }

        /// <summary>
        /// Turns this pair into a single pin-attribute edit added to the change manager's
        /// modifications.
        /// </summary>
        public void CreateECO()
        {
            try
            {
                // Edits the attributes of Pin_ToChange using Pin_Reference. Each call appends one
                // new modification, so calling it twice queues two edits.
                Modification_ChangeObject ChangeObject = new Modification_ChangeObject(TargetDocument, TModificationKind.eModificationKindEditPinAttributes, Pin_ToChange, Pin_Reference, null);
                this.ChangeManager.Modifications.Add(ChangeObject);
            }
            catch
            {
                // Rethrows the original exception unchanged, so callers see the same failure as if
                // there were no try block.
                throw;
            }
        }
    }
}
