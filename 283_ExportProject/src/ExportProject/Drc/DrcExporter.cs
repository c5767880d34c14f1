using System;
using EDP;
using ExportProject.Drc.Dto;
using ExportProject.Sch.Dto;

namespace ExportProject.Drc;

using TObjectId = RT_PCB.TObjectId;

/// <summary>
/// Builds a board's DRC report from the violations the board holds: each with its name,
/// description, rule kind and place (the centre of its box), and the two primitives it names.
/// </summary>
public class DrcExporter
{
    /// <summary>
    /// Null when the document has no board or the board holds no violation (like the ERC report,
    /// which is made only for a project with violations).
    /// </summary>
    public ReportDocument? Export(IDocument document, string documentId, Func<string, IPCB_Board> getBoardFunc)
    {
        var board = getBoardFunc(document.DM_FullPath());
        if (board == null)
        {
            return null;
        }

        var reportDocument = new ReportDocument { Type = "DRC" };
        var iterator = board.BoardIterator_Create();
        try
        {
            iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eViolationObject));
            iterator.AddFilter_AllLayers();
            for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
            {
                if (!(primitive is IPCB_Violation violation))
                {
                    continue;
                }

                var violationDto = new Violation
                {
                    Name = violation.GetState_Name(),
                    DocumentId = documentId,
                    Description = violation.GetState_Description(),
                    Designator = violation.GetState_ShortDescriptorString(),
                    ErrorKind = (violation.GetState_Rule() as IPCB_Rule)?.GetState_RuleKind().ToString(),
                    Location = Centre(violation)
                };
                foreach (var related in new[] { violation.GetState_Primitive1(), violation.GetState_Primitive2() })
                {
                    if (related == null)
                    {
                        continue;
                    }

                    violationDto.RelatedObjects.Add(new RelatedObject
                    {
                        Name = related.GetState_DescriptorString(),
                        Type = related.GetState_ObjectIDString(),
                        DocumentId = documentId,
                        Location = Centre(related)
                    });
                }

                reportDocument.AddViolation(violationDto);
            }
        }
        finally
        {
            board.BoardIterator_Destroy(ref iterator);
        }

        return reportDocument.Violations.Count == 0 ? null : reportDocument;
    }

    private static PointDto Centre(IPCB_Primitive primitive)
    {
        var box = primitive.BoundingRectangle();
        return new PointDto { X = box.x1 + (box.x2 - box.x1) / 2, Y = box.y1 + (box.y2 - box.y1) / 2 };
    }
}
