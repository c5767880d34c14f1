/*
 * Identifies one side of a mate by superassembly, component, face number and glyph index on that
 * face. It can be built from the viewer's imported struct or copied from another instance, and it
 * can be written in two comma-separated text forms.
 */
using RT_MBA;
using CSharpPlugin.Utils;
using static CSharpPlugin.Command;

namespace CSharpPlugin.Parts.Matings
{
    public class MatingItem
    {
        public int SuperassemblyUID { get; set; }
        public int ComponentUID { get; set; }
        public int FaceNum { get; set; }
        public int FaceGlyphIndex { get; set; }

        public MatingItem() { }

        /// <summary>
        /// Initializes mating's component data using mates structure which obtained from 3D viewer
        /// </summary>
        /// <param name="importedMatingItem">Structure of mating side which obtained from 3D viewer</param>
        public MatingItem(ViewerCallback.ImportedMatingItem importedMatingItem)
        {
            SuperassemblyUID = importedMatingItem.SuperassemblyUID;
            ComponentUID = importedMatingItem.ComponentUID;
            FaceNum = importedMatingItem.FaceNum;
            FaceGlyphIndex = importedMatingItem.FaceGlyphIndex;
        }

        public MatingItem(MatingItem copyFrom)
        {
            InitFrom(copyFrom);
        }

        /// <summary>
        /// Overwrites all four fields. The copy constructor relies on this, so a field added later
        /// must also be copied here.
        /// </summary>
        public void InitFrom(MatingItem from)
        {
            this.SuperassemblyUID = from.SuperassemblyUID;
            this.ComponentUID = from.ComponentUID;
            this.FaceNum = from.FaceNum;
            this.FaceGlyphIndex = from.FaceGlyphIndex;
        }

        /// <summary>
        /// Compares all four fields by value. The argument must not be null, because its properties
        /// are read without a check.
        /// </summary>
        public bool IsEquals(MatingItem equalsTo)
        {
            if (equalsTo.SuperassemblyUID != SuperassemblyUID) return false;
            if (equalsTo.ComponentUID != ComponentUID) return false;
            if (equalsTo.FaceNum != FaceNum) return false;
            if (equalsTo.FaceGlyphIndex != FaceGlyphIndex) return false;
            return true;
        }

        /// <summary>
        /// Writes the selection type code first, then the four fields, all between pipes: with UIDs
        /// 3 and 7, face 2 and glyph 0 this gives "|T,3,7,2,0|", where T is the integer value of
        /// mba_sit_MatingParams.
        /// </summary>
        public string ToSelectionStr()
        {
            return $"|{(int)TSelectionItemType.mba_sit_MatingParams},{SuperassemblyUID},{ComponentUID},{FaceNum},{FaceGlyphIndex}|";
        }

        /// <summary>
        /// Gives the same four fields without the type code or pipes, e.g. "3,7,2,0".
        /// </summary>
        public string ToStr()
        {
            return SuperassemblyUID.ToString() + "," + ComponentUID.ToString() + "," + FaceNum.ToString() + "," + FaceGlyphIndex.ToString();
        }
    }
}
