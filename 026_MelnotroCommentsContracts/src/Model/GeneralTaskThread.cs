/*
 * General task threads are comment threads flagged IsGeneralTask. New ones get a fresh ID and an
 * empty Number, and they accept file and screenshot attachments but not drawings.
 */
using System;

namespace Melnotro.Comments.Contracts.Model;

public class GeneralTaskThread : CommentThread
{
    public GeneralTaskThread()
    {
        IsGeneralTask = true;
    }

    public static GeneralTaskThread CreateNew()
    {
        var thread = new GeneralTaskThread
        {
             Id = StrictIDFactory.ToStrictID<AnnotationID>(System.Guid.NewGuid()),
             IsNew = true,
             Number = string.Empty,
             CreatedAt = DateTime.Now,
             ModifiedAt = DateTime.Now,
        };

        return thread;
    }

    public override bool Supports(AttachmentType attachmentType) => attachmentType is AttachmentType.File or AttachmentType.Screenshot;
}
