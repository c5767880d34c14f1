/*
 * Builds a NetColors command for a remote schematic server and sends it to the
 * "SchGraphicalEditor" view of the document at the given server path. NetColors packs the hit
 * point and object id into pipe-separated key=value pairs, and LaunchCommand resolves the client,
 * command launcher and view, returning quietly if any one is missing.
 */
using System.Text;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.HTMLReports;
using Melnotro.Sch.Interfaces;
using RT_ClientServerInterface;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Remote;

public static class SchServerCommands
{
    /// <summary>
    /// Not localized because executed remotely on the server and we should not care about localization.
    /// </summary>
    public static void NetColors(string mainCommandParameter, Point hitLocation, TObjectId objectToHitId, string serverDocumentFilePath)
    {
        // Command Identifier
        var commandName = new StringBuilder();
        commandName.Append(nameof(NetColors));

        // Parameters List
        var commandParameters = new StringBuilder();
        // A non-empty main parameter goes first with its own trailing pipe; an empty one adds
        // nothing, so the list then starts at HitLocationX.
        if (mainCommandParameter.Length > 0)
        {
            commandParameters.Append($"{(mainCommandParameter.Length > 0 ? mainCommandParameter + "|" : string.Empty)}");
        }
        // Example: main "Mode=1", hit (100,200), id index 3 gives
        // "Mode=1|HitLocationX=100|HitLocationY=200|ObjectToHitIdIndex=3", with no pipe after the
        // last pair.
        commandParameters.Append($"HitLocationX={hitLocation.X}|");
        commandParameters.Append($"HitLocationY={hitLocation.Y}|");
        commandParameters.Append($"ObjectToHitIdIndex={(int)objectToHitId}");

        LaunchCommand(serverDocumentFilePath, commandName, commandParameters);
    }

    private static void LaunchCommand(string serverDocumentFilePath, StringBuilder commandName, StringBuilder commandParameters)
    {
        // Without a registered client there is nowhere to send the command, so it is dropped
        // without an error.
        var client = IoCProvider.ResolveOptional<IClient>();
        if (client == null)
        {
            return;
        }

        IServerModule? serverModule = ApplicationUtils.GetSchServer();
        // If no server module exists, the wrapper holds null and the check below exits.
        using var commandLauncher = new ComWrapperExt<ICommandLauncher>(serverModule?.GetCommandLauncher(), serverModule, false);
        if (commandLauncher.Value == null)
        {
            return;
        }

        using var serverDocument = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(serverDocumentFilePath), client, false);
        // The view is looked up only when the document was found, so this single null check also
        // covers a missing document.
        using var serverDocumentView = new ComWrapperExt<IServerDocumentView>(serverDocument.Value?.GetViewByName("SchGraphicalEditor"), serverDocument.Value, false);
        if (serverDocumentView.Value == null)
        {
            return;
        }

        commandLauncher.Value.LaunchCommand(commandName, commandParameters, 512, serverDocumentView.Value);
    }
}
