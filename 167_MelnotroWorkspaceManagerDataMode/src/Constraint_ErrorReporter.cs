/*
 * Turns compile failures into violations through CreateViolations, passing the group's owner
 * document, state text and location, or, for a port, its board's constraint file, the compiler
 * configuration, the port name and the location.
 */
using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Class <c>Constraint_ErrorReporter</c> creates the violations found while compiling multi-board constraints.
    /// </summary>
    internal static class Constraint_ErrorReporter
    {
        /// <summary>
        /// Each group report returns without creating a violation when the group is null.
        /// </summary>
        public static void ReportConnectorCreationFailed(ConstraintGroup aConstraintGroup, Configuration aConfiguration)
        {
            if (aConstraintGroup == null)
            {
                return;
            }
            CreateViolations.CreateViolation_ConstraintConnectorCreationFailed(aConstraintGroup.OwnerDocument, aConstraintGroup.GetState_AsString(), aConstraintGroup.Location);
        }

        public static void ReportBoardNotFound(ConstraintGroup aConstraintGroup, Configuration aConfiguration)
        {
            if (aConstraintGroup == null)
            {
                return;
            }
            CreateViolations.CreateViolation_ConstraintBoardNotFound(aConstraintGroup.OwnerDocument, aConstraintGroup.GetState_AsString(), aConstraintGroup.Location);
        }

        public static void ReportDuplicateBoardInstance(ConstraintGroup aConstraintGroup, Configuration aConfiguration)
        {
            if (aConstraintGroup == null)
            {
                return;
            }
            CreateViolations.CreateViolation_ConstraintDuplicateBoardInstance(aConstraintGroup.OwnerDocument, aConstraintGroup.GetState_AsString(), aConstraintGroup.Location);
        }

        /// <summary>
        /// Walks from port to connector, board instance, board and compiler; if any link is missing
        /// nothing is reported, since the violation needs the board's file and the compiler's
        /// configuration.
        /// </summary>
        public static void ReportPortWithoutPin(Constraint_ConnectionToPort aPort)
        {
            if (aPort == null || aPort.FConstraintGroup == null || aPort.FConnector == null || aPort.FConnector.FConstraintBoardInstance == null || aPort.FConnector.FConstraintBoardInstance.FConstraintBoard == null || aPort.FConnector.FConstraintBoardInstance.FConstraintBoard.FCompiler == null)
            {
                return;
            }
            CreateViolations.CreateViolation_ConstraintPortWithoutPin(aPort.FConnector.FConstraintBoardInstance.FConstraintBoard.FConstraintFile, aPort.FConnector.FConstraintBoardInstance.FConstraintBoard.FCompiler.FConfiguration, aPort.GetPortName(), aPort.FConstraintGroup.Location);
        }
    }
}
