/*
 * Command manager variant that removes connectivity instead of routing. Each pin to disconnect is
 * run through a PinBaseDisconnectAndOptimize command on the change handler. Fully connected
 * connections are passed to the base handling only for actions other than Rotate.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Editor;

/// <summary>
/// Command manager without routing. If some connection becomes fully connected, disconnect and remove connected pins.
/// </summary>
public class CommandManagerWithoutRouting(
    SchematicBuilder schematicBuilder,
    SchDataModelUpdater dataModelUpdater,
    bool modifyConnectivityState = false)
    : SchCommandManager(schematicBuilder, dataModelUpdater, modifyConnectivityState)
{
    protected override void DisconnectPins(HashSet<Layer2Id> pinsToDisconnect, EditorActionType actionType)
    {
        foreach (Layer2Id id in pinsToDisconnect)
        {
            PinBaseDisconnectAndOptimize disconnectCommand = new(id);
            // Each command is executed immediately, in set enumeration order, and the base
            // DisconnectPins is never called.
            disconnectCommand.Execute(ChangeHandler);
        }
    }

    protected override void ProcessFullyConnected(Func<Layer2Id, Layer2Id, Command> commandFunc,
        HashSet<Layer2Id> fullyConnectedConnections,
        EditorActionType actionType)
    {
        // For Rotate actions, fully connected connections are left untouched.
        if (actionType != EditorActionType.Rotate)
        {
            base.ProcessFullyConnected(commandFunc, fullyConnectedConnections, actionType);
        }
    }
}
