/*
 * Uploads a file to the sharing service as a new subject, optionally attaches a thumbnail, then
 * sends one invitation per recipient that points at the subject's landing page, and returns that
 * page's URL. ShareWithInvitationAsync creates the subject and reads it back to get its preview
 * URL. It then hands off to SendInviteForSubjectAsync, which builds the invite parameters and uses
 * Combine to build the landing URL. Every service address and the global session id are read from
 * the injected connection provider at call time.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.SYRINEX;

public class A365Service : IA365Service
{
    /// <summary>
    /// Used as both the subject's Type and its SourceId, and passed on to the invite step.
    /// </summary>
    const string SubjectType = "Upload";

    readonly IActiveConnectionProvider connectionProvider;

    public A365Service(IActiveConnectionProvider connectionProvider)
    {
        this.connectionProvider = connectionProvider;
    }

    public async Task<string> ShareWithInvitationAsync(
        string pathToFile,
        string pathToPreviewFile,
        string title,
        string comment,
        string[] shareToEmails,
        SharingControl sharingControl)
    {
        // The description is left empty and the timestamp is the upload moment in UTC. The
        // recipients get read-write access through ShareToUsernames.
        var supplier = new DTOCreateSubject
        {
            Description = string.Empty,
            Name = title,
            OriginalTimestamp = DateTime.UtcNow,
            Type = SubjectType,
            SourceId = SubjectType,
            AccessRight = AccessRight.ReadWrite,
            ShareToUsernames = shareToEmails,
            SharingControl = sharingControl
        };

        var client = new SharingServiceClientRest(connectionProvider.GetSharingServiceUrl(), "1.0");
        var id = await client.CreateSubjectFromData(
            LocalSessionId.None,
            connectionProvider.GlobalSessionId,
            supplier,
            File.Open(pathToFile, FileMode.Open),
            Path.GetFileName(pathToFile));

        // When no preview path is given or the file is missing, the thumbnail step is skipped
        // without error and the share still goes ahead.
        if (!string.IsNullOrEmpty(pathToPreviewFile) && File.Exists(pathToPreviewFile))
        {
            await client.PutSubjectThumbnail(
                id,
                LocalSessionId.None,
                connectionProvider.GlobalSessionId,
                pathToPreviewFile, File.ReadAllBytes(pathToPreviewFile));
        }

        // The subject is read back after creation because its Preview3DPCBUrl becomes the
        // PreviewUrl invite parameter.
        var subject = await client.GetSubject(connectionProvider.GlobalSessionId, id, false);

        // A whitespace-only comment selects the plain invite type. SendInviteForSubjectAsync still
        // adds it as a Comment parameter, because that check only rejects null or empty text.
        string type = string.IsNullOrWhiteSpace(comment) ? "GS.Invite.Design" : "GS.Invite.Design.WithComment";
        return await SendInviteForSubjectAsync(type, id, title, shareToEmails, comment, subject.Preview3DPCBUrl, connectionProvider.GlobalSessionId, SubjectType);
    }

    async Task<string> SendInviteForSubjectAsync(string type, string subjectId, string packageName, string[] emails, string comment, string previewUrl, string globalSessionId, string pluginName)
    {
        var a365UploadsUrl = new Uri(connectionProvider.GetA365UploadsUrl());
        Uri landingPageUrl = Combine(a365UploadsUrl, $"/{subjectId}");
        var parameters = new System.Collections.Generic.List<Sdk.DxpAppServer.Contracts.InvitationService.DTOInviteParameter>
        {
            new() { Name = "PackageName", Value = packageName },
            new() { Name = "SubjectId", Value = subjectId },
            new() { Name = "AddInviteIdToUrl", Value = "0" },
            new() { Name = "PreviewUrl", Value = previewUrl },
            new() { Name = "LandingUrl", Value = landingPageUrl.ToString() }
        };

        if (!string.IsNullOrEmpty(comment))
        {
            parameters.Add(new Sdk.DxpAppServer.Contracts.InvitationService.DTOInviteParameter { Name = "Comment", Value = comment });
        }

        var client = new InvitationServiceClient(connectionProvider.GetInvitationServiceUrl());
        // Each recipient gets a separate CreateInvite call with the same parameter values, and the
        // calls are awaited one after another. With no emails nothing is sent, but the landing URL
        // is still returned.
        foreach (var email in emails)
        {
            await client.CreateInvite(globalSessionId, new Sdk.DxpAppServer.Contracts.InvitationService.DTOInvite
            {
                InviteeEmail = email,
                Type = type,
                Parameters = parameters.ToArray(),
                Message = comment
            }, false);
        }

        return landingPageUrl.AbsoluteUri;
    }

    private Uri Combine(Uri source, string relativeUrl)
    {
        if (string.IsNullOrEmpty(relativeUrl))
        {
            return source;
        }

        string uri = source.AbsoluteUri;

        bool endsWithSlash = uri.EndsWith("/");
        bool startsWithSlash = relativeUrl.StartsWith("/");

        if (endsWithSlash && startsWithSlash)
        {
            uri += relativeUrl.Substring(1);
        } // Only one '/'
        else if (endsWithSlash || startsWithSlash)
        {
            uri += relativeUrl;
        }
        else
        {
            uri += '/' + relativeUrl;
        }

        return new Uri(uri);
    }
}
