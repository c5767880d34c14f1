/*
 * Abstract base for the sheet entries listed under a document node. Subclasses supply the image
 * index, designator, target path and cross-probe behaviour, and share this adapter type unless
 * they override it.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract class SheetStructure : AbstractObject
    {
        protected override IAdapter DoCreateAdapter()
        {
            return new SheetStructureAdapter(this);
        }

        public SheetStructure() :
            base(null)
        {

        }

        public abstract int GetImageIndex();

        public abstract string GetDesignator();

        public abstract string GetTargetPath();

        public abstract void CrossProbe(bool onlyIfOpen);
    }
}
