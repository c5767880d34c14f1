/*
 * Defines the net-label kind of net item, with a TemporaryConnector flag on top of what NetItem
 * holds. Both constructors pass their arguments to NetItem and then set ObjectKind to eIdNetLabel.
 * CreateInstance builds its result through the two-argument constructor, so any caller of
 * CreateInstance on a net label gets a net label of the same kind back.
 */
using Melnotro.Dxp.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetLabel : NetItem
    {
        public bool TemporaryConnector { get; set; }


        /*------------------------------------------------------------
         CONSTRUCTORS
        ------------------------------------------------------------*/
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public NetLabel(Connective aDocument) : base(aDocument)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdNetLabel;
        }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public NetLabel(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdNetLabel;
        }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        protected override NetItem CreateInstance(Connective aSourceDocument, Connective aSource)
        {
            return new NetLabel(aSourceDocument, aSource);
        }

    }
}
