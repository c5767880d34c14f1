/*
 * Builds the layout drawing's command set as one shared instance. The private constructor gives
 * the base factory three lookup tables: object types mapped to delete commands, a pair of types
 * mapped to a connect command, and object types mapped to disconnect commands.
 */
using System;
using System.Collections.Generic;

using Melnotro.Har.Base.Editor;
using Melnotro.Sch.Layer2Base.Design;

using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.Editor.Commands;

using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor;

public class HarnessLayoutDrawingCommandsFactory : HarnessDocumentCommandsFactory
{
    /// <summary>
    /// Created once when the type initialises. The private constructor keeps other code from
    /// building a second set of tables.
    /// </summary>
    public static HarnessLayoutDrawingCommandsFactory Instance { get; } =
        new HarnessLayoutDrawingCommandsFactory();

    /// <summary>
    /// Connection points and bundles are deleted through commands that disconnect first, while
    /// PlaceableObject maps to the plain base delete. The only connect entry is keyed with the
    /// bundle type first and the connection point type second, and it passes the processed flag
    /// through unchanged.
    /// </summary>
    private HarnessLayoutDrawingCommandsFactory()
        : base(
            new Dictionary<Type, Func<Layer2Id, DeleteObjectCommand>>
            {
                {
                    typeof(HarnessConnectionPoint),
                    connectionPointId => new DeleteHarnessConnectionPointCommand(connectionPointId)
                },
                {
                    typeof(HarnessBundle),
                    bundleId => new DeleteHarnessBundleCommand(bundleId)
                },
                {
                    typeof(PlaceableObject),
                    placeableObjectId => new DeleteObjectCommand(placeableObjectId)
                },
            },
            new Dictionary<(Type, Type), Func<Layer2Id, Layer2Id, bool, ConnectObjectsCommand>>
            {
                {
                    (typeof(HarnessBundle), typeof(HarnessConnectionPoint)),
                    (bundleId, connectionPointId, isProcessedConnection) =>
                        new ConnectHarnessBundleAndHarnessConnectionPointCommand(bundleId, connectionPointId,
                            isProcessedConnection)
                },
            },
            new Dictionary<Type, Func<Layer2Id, DisconnectObjectCommand>>
            {
                {
                    typeof(HarnessConnectionPoint),
                    connectionPointId => new DisconnectHarnessConnectionPointCommand(connectionPointId)
                },
                {
                    typeof(HarnessBundle),
                    bundleId => new DisconnectHarnessBundleCommand(bundleId)
                },
            })
    {
    }
}
