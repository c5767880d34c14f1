/*
 * Multi-board assembly document entity: the handle comes from the document's unique ID and the
 * identifier from its file name.
 */
using Rt_SystemDesign.Interfaces;
using RT_Melnotro = Melnotro.Edp.Classes;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignEntity_MBA : SystemDesignDocumentEntity
    {
        public SystemDesignEntity_MBA(object aDocumentIntf) : base(aDocumentIntf) { }

        /// <summary>
        /// Anything other than an IMBA_ServerDocument, including the null passed by Replicate,
        /// leaves both properties unset.
        /// </summary>
        protected override void LoadDocumentData(object aDocumentIntf)
        {
            RT_MBA.IMBA_ServerDocument doc = aDocumentIntf as RT_MBA.IMBA_ServerDocument;
            if (doc != null)
            {
                Handle = doc.GetState_UniqueID();
                Identifier = doc.GetFileName();
            }
        }

        protected override SystemDesignDocumentEntity CreateInstance(object aDocumentIntf)
        {
            return new SystemDesignEntity_MBA(aDocumentIntf);
        }
    }
}
