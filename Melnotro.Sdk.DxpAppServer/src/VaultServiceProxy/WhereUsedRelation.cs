using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parent revision's use of a child revision, with the parameters of the link between them.
    /// </summary>
    public class WhereUsedRelation
    {
        public string ParentRevisionGuid { get; set; }

        public string ChildRevisionGuid { get; set; }

        public List<WhereUsedRelationRevisionLinkParameter> RevisionLinkParameters { get; set; } = new List<WhereUsedRelationRevisionLinkParameter>();
    }
}
