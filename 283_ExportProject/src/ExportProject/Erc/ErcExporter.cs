/*
 * Builds an ERC ReportDocument from a project's violations. Export first merges the given
 * DocumentDetails into a per-instance map keyed by UniqueId. ProcessErcDocument then walks every
 * project violation and turns it, and each of its non-null related objects, into Violation and
 * RelatedObject DTOs. Their owner documents are resolved to DocumentDetails.Id through
 * GetDocumentId. The map persists between Export calls on the same instance.
 */
using System.Collections.Generic;
using EDP;
using ExportProject.Project;
using ExportProject.Sch.Dto;
using ExportProject.Drc.Dto;

namespace ExportProject.Erc;

public class ErcExporter
{
    /// <summary>
    /// Keyed by DocumentDetails.UniqueId. The first entry registered for a key is kept, even across
    /// later Export calls.
    /// </summary>
    private readonly Dictionary<string, DocumentDetails> documents = new();
    
    public ReportDocument Export(IProject project, List<DocumentDetails> documentsList)
    {
        foreach (var doc in documentsList)
        {
            // Entries with a null UniqueId cannot be keyed and are dropped. Duplicates are skipped
            // rather than overwritten, which also avoids the exception Dictionary.Add throws on an
            // existing key.
            if (doc.UniqueId != null && !documents.ContainsKey(doc.UniqueId))
            {
                documents.Add(doc.UniqueId, doc);
            }
        }

        return ProcessErcDocument(project);
    }
    
    private ReportDocument ProcessErcDocument(IProject project)
    {
        var reportDocument = new ReportDocument
        {
            Type = "ERC"
        };
        
        var projectViolationCount = project.DM_ViolationCount();
        for (int violation_index=0; violation_index< projectViolationCount; violation_index++)  
        {
            var violation = IProjectHelper.DM_Violations(project, violation_index);

            // Null when the violation has no owner document or that document's ID was never
            // registered.
            var documentId = GetDocumentId(IDMObjectHelper.DM_OwnerDocument(violation));
            
            var violationDto = new Violation
            {
                Name = violation.DM_LongDescriptorString(),
                DocumentId = documentId,
                Description = violation.DM_DetailString(),
                Designator = violation.DM_ShortDescriptorString(),
                ErrorLevel = IViolationHelper.DM_ErrorLevel(violation).ToString(),
                ErrorKind = IViolationHelper.DM_ErrorKind(violation).ToString(),
                Location = new PointDto
                {
                    X = violation.DM_LocationX(), 
                    Y = violation.DM_LocationY()
                }
            };

            var projectRelatedObjectCount = violation.DM_RelatedObjectCount();
            for (int o_index = 0; o_index < projectRelatedObjectCount; o_index++)
            {
                var relatedObject = IViolationHelper.DM_RelatedObjects(violation, o_index);
                if (relatedObject == null)
                {
                    continue;
                }

                // A related object whose owner document cannot be resolved takes the violation's
                // own document ID, which may itself be null.
                var relatedDocumentId = GetDocumentId(IDMObjectHelper.DM_OwnerDocument(relatedObject)) ?? documentId;
                
                // The name falls back to the long descriptor only when the short one is null; an
                // empty short descriptor is kept as is.
                violationDto.RelatedObjects.Add(new RelatedObject()
                {
                    Name = relatedObject.DM_ShortDescriptorString() ?? relatedObject.DM_LongDescriptorString(),
                    Type = relatedObject.DM_ObjectKindString(),
                    DocumentId = relatedDocumentId,
                    Location = new PointDto
                    {
                        X = relatedObject.DM_LocationX(), 
                        Y = relatedObject.DM_LocationY()
                    }
                });
            }
            reportDocument.AddViolation(violationDto);
        }

        return reportDocument;
    }
    
    /// <summary>
    /// Maps a native document to the exported Id through its DM_DocumentID. It returns null for a
    /// null document, a null ID or an ID not in the map.
    /// </summary>
    private string GetDocumentId(IDocument document)
    {
        var uniqueId = document?.DM_DocumentID();
        if (uniqueId != null &&
            documents.TryGetValue(uniqueId, out var documentDetails))
        {
            return documentDetails.Id;
        }
        return null;
    }
}
