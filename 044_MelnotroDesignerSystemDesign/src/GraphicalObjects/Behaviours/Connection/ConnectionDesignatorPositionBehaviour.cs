/*
 * Gives the branch designator placement a second type name, adding no members of its own.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;

public class ConnectionDesignatorPositionBehaviour :
        ConnectionBranchDesignatorPositionBehaviour
{
}
