/*
 * Immutable description of a document used for comment lookups, with equality based on unique id
 * and name.
 */
using System;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Helpers;

namespace Melnotro.Comments.ServerModule;

public class DocumentInfo : IDocumentInfo
{
    public DocumentInfo(string documentUniqueId, string documentName, string documentKind, IProjectInfo project)
    {
        DocumentUniqueId = documentUniqueId;
        DocumentName = documentName;
        Project = project;
        DocumentKind = documentKind;
    }

    public string DocumentUniqueId { get; }
    public string DocumentName { get; }
    public string DocumentKind { get; }

    public IProjectInfo Project { get; }
    
    /// <summary>
    /// Instances with equal ids and names using SameText are equal. When this id is empty, the
    /// other id must also be empty and this name non-empty and matching. For example, ("",
    /// "A.SchDoc") equals ("", "A.SchDoc") but not ("id1", "A.SchDoc"). Kind and Project are never
    /// compared.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(obj, this))
        {
            return true;
        }

        if (obj is null || !GetType().Equals(obj.GetType()))
        {
            return false;
        }

        var other = (DocumentInfo)obj;

        if (String.IsNullOrEmpty(DocumentUniqueId))
        {
            return String.IsNullOrEmpty(other.DocumentUniqueId) && !String.IsNullOrEmpty(DocumentName) && other.DocumentName.SameText(DocumentName);
        }

        return other.DocumentUniqueId.SameText(DocumentUniqueId) && other.DocumentName.SameText(DocumentName);
    }

    /// <summary>
    /// Uses the same fields as Equals: the name alone when the id is empty, otherwise id and name
    /// combined.
    /// </summary>
    public override int GetHashCode()
    {
        if (String.IsNullOrEmpty(DocumentUniqueId))
        {
            return CommonHelper.GetHashCode(DocumentName);    
        }
        
        return CommonHelper.GetHashCode(DocumentUniqueId).CombineHashCodes(CommonHelper.GetHashCode(DocumentName));
    }
}
