/*
 * Represents an external library. Once its owner sets OwnerEdif and calls BuildLinks, each of its
 * cells is indexed by upper-cased name and given this library as owner. Each cell is then asked to
 * link its own netlist view.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class EdifExternal : AutoEdifExternal
    {
        public Edif OwnerEdif { get; set; }

        public DXP.TSortedStringList Cells { get; set; }

        public EdifExternal(EDIFAutoParser parser):base(parser)
        {
            Cells = new DXP.TSortedStringList();
            OwnerEdif = null;
        }

        public string Name()
        {
            return ((EdifNameDef) FLibraryName).Name();
        }

        /// <summary>
        /// The cells' List_ collection must be filled by parsing before this runs; calling it twice
        /// would add every cell again.
        /// </summary>
        public void BuildLinks()
        {
            for (int i = 0, count = List_Cells.Count; i < count; i++)
            {
                var cell = (EdifCell)List_Cells[i];
                Cells.AddObject(cell.Name().ToUpper(), cell);
                cell.OwnerExternal = this;
                cell.BuildLinks();
            }
        }

        /// <summary>
        /// The name is upper-cased to match the keys stored by BuildLinks, so cellName must not be
        /// null. Returns null when no cell matches.
        /// </summary>
        public EdifCell FindCell(string cellName)
        {
            int idx = 0;
            if (Cells.Find(cellName.ToUpper(), ref idx))
            {
                return (EdifCell)Cells.Objects[idx];
            }
            else
            {
                return null;
            }
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            forcedCaption = "Library Name=" + Name();

            return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
        }
    }
}
