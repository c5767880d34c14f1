/*
 * System design document entity: the handle comes from the document's unique id and the identifier
 * from its full document path.
 */
using Rt_SystemDesign.Interfaces;
using RT_Melnotro = Melnotro.Edp.Classes;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignEntity_SD : SystemDesignDocumentEntity
    {
        public SystemDesignEntity_SD(object aDocumentIntf) : base(aDocumentIntf) { }

        /// <summary>
        /// A non-ISdDocument argument, such as the null from Replicate, leaves Handle and
        /// Identifier unset.
        /// </summary>
        protected override void LoadDocumentData(object aDocumentIntf)
        {
            ISdDocument doc = aDocumentIntf as ISdDocument;
            if (doc != null)
            {
                Handle = doc.GetUniqueId();
                Identifier = doc.GetDocumentPath();
            }
        }

        protected override SystemDesignDocumentEntity CreateInstance(object aDocumentIntf)
        {
            return new SystemDesignEntity_SD(aDocumentIntf);
        }
    }
}
