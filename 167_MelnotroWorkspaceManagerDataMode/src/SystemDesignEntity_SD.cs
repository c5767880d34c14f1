using DXP = Melnotro.Dxp.Classes.Interfaces;
using EDP = Melnotro.Edp.Interfaces;
using RT_Workspace = Melnotro.Edp.Classes.Workspace;
using RT_UnifiedDataModel = Melnotro.Edp.Classes.UnifiedDataModel;
using RT_Sch = Melnotro.Edp.Classes.Schematic;
using RT_ClientServerInterface = Melnotro.Edp.Classes.ClientServerInterface;
using RT_MBA = Melnotro.Edp.Classes.MultipleBoards;
using RT_PCB = Melnotro.Edp.Classes.PCB;
using Rt_SystemDesign.Interfaces;
using RT_Melnotro = Melnotro.Edp.Classes;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignEntity_SD : SystemDesignDocumentEntity
    {
        public SystemDesignEntity_SD(object aDocumentIntf) : base(aDocumentIntf) { }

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
