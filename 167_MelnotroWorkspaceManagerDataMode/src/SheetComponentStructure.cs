/*
 * Sheet entry for a component record. It reports its designator and the path of the child document
 * built for it, always uses image index 20, and does nothing when cross-probed. FDocPath stays
 * empty unless DocumentStructure created a child for the referenced file.
 */
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SheetComponentStructure : SheetStructure
    {
        public SheetComponentStructure()
        {
            FDesignator = string.Empty;
            FParentDesignator = string.Empty;
            FDocPath = string.Empty;
            FParentDocPath = string.Empty;
        }

        public override int GetImageIndex()
        {
            return 20;
        }

        public override string GetDesignator()
        {
            return FDesignator;
        }

        public override string GetTargetPath()
        {
            return FDocPath;
        }

        public override void CrossProbe(bool onlyIfOpen)
        {
        }

        public string FDesignator { get; set; }

        public string FParentDesignator { get; set; }

        public string FDocPath { get; set; }

        public string FParentDocPath { get; set; }
    }
}
