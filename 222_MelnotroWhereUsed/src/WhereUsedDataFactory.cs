/*
 * Chooses the where-used model class for a vault item revision from its content type GUID.
 * CreateWhereUsedData first maps the GUID to a category through GetContentType, then switches on
 * that category to build the matching subclass. The clients, the revision, the relations and the
 * usage count are passed through unchanged. Two GUIDs map to Project, and one of them is checked
 * again so it becomes template data. Collection and unrecognised GUIDs fall back to the generic
 * WhereUsedData tagged with the mapped type.
 */
using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.WhereUsed.Interfaces;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Models;

namespace Melnotro.WhereUsed;

public static class WhereUsedDataFactory
{
    public static IWhereUsedData CreateWhereUsedData(
        VaultClient vaultClient,
        ProjectsClient projectsClient,
        VaultItemRevision effectiveRevision,
        List<WhereUsedRelation> relations,
        int timesUsed)
    {
        var contentType = GetContentType(effectiveRevision.ContentTypeGUID);
        
        switch (contentType) 
        {
            case WhereUsedContentType.Project:
                // The template GUID also maps to Project in GetContentType, so this second exact
                // comparison is what separates it; only the non-template project model receives
                // the projects client.
                if (effectiveRevision.ContentTypeGUID == "FC1A77C8-015E-41BE-8C61-DDB93FE93299")
                    return new WhereUsedProjectTemplateData(vaultClient, effectiveRevision, relations, timesUsed);
                else
                    return new WhereUsedProjectData(vaultClient, projectsClient, effectiveRevision, relations, timesUsed);
            
            case WhereUsedContentType.Release:
                return new WhereUsedReleaseSourceData(vaultClient, effectiveRevision, relations, timesUsed);
            
            case WhereUsedContentType.Component:
                return new WhereUsedComponentData(vaultClient, effectiveRevision, relations, timesUsed);
            
            case WhereUsedContentType.ReuseBlock:
                return new WhereUsedReuseBlock(vaultClient, effectiveRevision, relations, timesUsed);
            
            // Reached for Collection and Unknown, which have no dedicated model class.
            default:
                return new WhereUsedData(vaultClient, effectiveRevision, relations, timesUsed, contentType);
        }
    }
    
    private static WhereUsedContentType GetContentType(string contentTypeGUID)
    {
        // The switch compares strings exactly, so a GUID in a different letter case falls through
        // to Unknown.
        switch (contentTypeGUID)
        {
           case "16C6919C-C9B4-49F1-B756-7133C0A6963D":
           case "FC1A77C8-015E-41BE-8C61-DDB93FE93299":
               return WhereUsedContentType.Project;

           case "CB55DA5A-E317-11DF-B822-12313F0024A2": //ic
           case "864DA83E-1A67-4025-B131-2693EB12AAC6": //ic_tsv
               return WhereUsedContentType.Collection;
            
           case "CB3C11C4-E317-11DF-B822-12313F0024A2":
               return WhereUsedContentType.Component;
            
           case "E9AD78C4-DF30-4278-A945-7C2E422802EA":
               return WhereUsedContentType.ReuseBlock;
               
           case "145A4F65-3CFE-42DB-A2CF-E2B4EB28DD1C": // History NLIB
           case "CB6F2064-E317-11DF-B822-12313F0024A2": // History
               return WhereUsedContentType.Release;

           default:
               return WhereUsedContentType.Unknown;
        }
    }
}
