/*
 * Flags a deleted component. The component is the only related object, and the text begins with
 * its physical designator and location.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DeletedComponent : Violation
    {
        public Violation_DeletedComponent(Connective aDocument, FullComponent aComponent) : base(aDocument, TErrorKind.eDeletedComponent)
        {
            Component = aComponent;
            AddRelatedObject(Component);
        }

        public FullComponent Component { get; private set; }

        public override string GetState_ErrorDetails()
        {
            return "Component " + Component.PhysicalDesignator + " at " + Component.GetLocationString() + ": " + ErrorDetails;
        }
    }
}
