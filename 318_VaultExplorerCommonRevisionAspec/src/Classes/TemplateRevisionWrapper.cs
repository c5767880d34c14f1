/*
 * Adapts a vault item revision into a TemplateItemRevision for display. At construction it fills
 * the name, GUIDs and the 32x32 icon path for the content type from the revision. A null revision
 * is rejected by the contract check.
 */
using System;
using DXP;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Utils;

namespace VaultExplorer.Common.RevisionAspects.Classes
{
    public class TemplateRevisionWrapper : TemplateItemRevision
    {
        public TemplateRevisionWrapper(IULB_ItemRevision revision, EdmRecordWrapper parent)
        {
            ContractsHelper.RequiresNotNullArgument(revision, nameof(revision));

            Parent = parent;
            Revision = revision;

            Type = "Template";
            Filename = revision.GetHRID();
            GUID = revision.GetGUID();
            VaultGUID = revision.GetFolderGUID();
            ContentTypeGUID = revision.GetContentTypeGUID();
            ImagePath = GlobalVars.EDesignData.Get32x32ImagefileNameFromContentTypeGUID(ContentTypeGUID);
        }

        public IULB_ItemRevision Revision { get; private set; }
    }
}
