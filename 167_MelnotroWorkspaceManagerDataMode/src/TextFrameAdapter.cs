/*
 * Presents a TextFrame as RT_Workspace.ITextFrame on top of ConnectiveAdapter. DM_Text reads the
 * frame's Text property as it stands.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class TextFrameAdapter : ConnectiveAdapter,RT_Workspace.ITextFrame
    {
        public TextFrameAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private TextFrame AdaptedObject => GetAdaptedObject<TextFrame>();

        public string DM_Text()
        {
            return AdaptedObject.Text;
        }

        public RT_Workspace.ITextReferenceItem DM_TextReferenceItem(int argIndex)
        {
            return null;
        }

        public int DM_TextReferenceItemsCount()
        {
            return 0;
        }
    }
}
