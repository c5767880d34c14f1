/*
 * Holds a mutable description of what is selected in the viewer: the assembly, the component and
 * the face indices. It can be built empty or copied from an ImportedSelection.
 */
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Utils
{
    public class Selection
    {
        public Selection()
        {
        }

        public Selection(ImportedSelection importedSelection)
        {
            SuperassemblyUID = importedSelection.SuperassemblyUID;
            ComponentUID = importedSelection.ComponentUID;
            FaceNum = importedSelection.FaceNum;
            FaceGlyphIndex = importedSelection.FaceGlyphIndex;
            // The imported type is cast by numeric value with no range check: 0 is ASSEMBLY, 1
            // COMPONENT and 2 FACE, and any other number becomes an unnamed enum value.
            TypeOfSelection = (SelectionType)importedSelection.TypeOfSelection;
        }

        public int SuperassemblyUID { get; set; }

        public int ComponentUID { get; set; }

        public int FaceNum { get; set; }

        public int FaceGlyphIndex { get; set; }

        public SelectionType TypeOfSelection { get; set; }

        /// <summary>
        /// The members are numbered implicitly, so reordering them would change how imported
        /// selection types are read.
        /// </summary>
        public enum SelectionType
        {
            ASSEMBLY,
            COMPONENT,
            FACE
        }
    }
}
