/*
 * Holds the values of one text reference entry: its rectangle, text position, text, cross-probe
 * string, only-text flag, error flag, schematic handle and workspace object id. They are set once
 * in the constructor and are read through the GetState_ accessors that ITextReferenceItem
 * requires.
 */
using Melnotro.Sch.Base.Utils;
using RT_Workspace;
using Basic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference
{
    public class TextReferenceItem : ITextReferenceItem
    {
        private readonly rt_basic.TRect rect;
        private readonly Basic.TPoint textPos;
        private readonly string text;
        private readonly string crossProbe;
        private readonly bool isOnlyText;
        private readonly bool error;
        private readonly TWorkspaceObjectId objectId;
        private readonly string schHandle;

        /// <summary>
        /// schHandle comes before objectId in the parameters, which is the reverse of the field
        /// order.
        /// </summary>
        public TextReferenceItem(rt_basic.TRect rect, Basic.TPoint textPos, string text, string crossProbe, bool isOnlyText, bool error, string schHandle, TWorkspaceObjectId objectId)
        {
            this.rect = rect;
            this.textPos = textPos;
            this.text = text;
            this.crossProbe = crossProbe;
            this.isOnlyText = isOnlyText;
            this.error = error;
            this.objectId = objectId;
            this.schHandle = schHandle;
        }

        public rt_basic.TRect GetState_Rect() => rect;

        public Basic.TPoint GetState_TextPos() => textPos;

        public string GetState_Text() => text;

        public string GetState_CrossProbe() => crossProbe;

        /// <summary>
        /// Returns the only-text flag given to the constructor as isOnlyText.
        /// </summary>
        public bool GetState_IsText() => isOnlyText;

        public bool GetState_Error() => error;

        public TWorkspaceObjectId GetState_ObjectId() => objectId;

        public string GetState_SchHandle() => schHandle;
    }
}
