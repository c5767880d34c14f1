/*
 * Holds the settings of one memory of a high-level code block, such as its widths, size, offset
 * and interface types, as a workspace object. Replicate builds a new instance in a given document
 * and copies all ten properties into it through CopyTo.
 */
using Melnotro.Dxp.Classes.Rt_Schematic;
using Melnotro.Dxp.Gui.Layout.TreeListAdapter;
using Melnotro.WorkspaceManager.Core;
using DXP;
using System;
using Rt_Schematic;
namespace Melnotro.WorkspaceManager.DataModel
{
    #region Code Memory
    internal class HighLevelCodeMemory : Connective
    {
        #region Public Properties
        public string Name { get; set; } // Unique for normal memories
        public int AddressWidth { get; set; }
        public int DataWidth { get; set; }
        public int Mau { get; set; }
        public string Size { get; set; }
        public string Offset { get; set; }
        public bool IsReserved { get; set; }
        public TMemoryInterfaceType MemType { get; set; }
        public TMemoryInterfaceType IFace { get; set; }
        public THighLevelCodeScope Scope { get; set; }
        #endregion
        #region Constructors, Destructors
        public HighLevelCodeMemory(Connective aDocument) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdHighLevelCodeMemory;
        }

        #endregion
        #region AbstractObject Members

        /// <summary>
        /// Returns an empty memory of the same kind for the document; no properties are copied.
        /// </summary>
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new HighLevelCodeMemory(aDocument);
        }
        #endregion
        #region Copying

        public HighLevelCodeMemory Replicate(Connective aDocument)
        {
            HighLevelCodeMemory result = new HighLevelCodeMemory(aDocument);
            CopyTo(result, aDocument);
            return result;
        }

        public void CopyTo(HighLevelCodeMemory aMemory, Connective aDocument)
        {
            HighLevelCodeMemory temp;
            // A null target ends the call without copying anything.
            if (aMemory != null)
            {
                temp = aMemory;
            }
            else
            {
                return;
            }
            temp.Name = Name;
            temp.AddressWidth = AddressWidth;
            temp.DataWidth = DataWidth;
            temp.Mau = Mau;
            // Size and Offset are strings and are copied as they are, without parsing.
            temp.Size = Size;
            temp.Offset = Offset;
            temp.IsReserved = IsReserved;
            temp.MemType = MemType;
            temp.IFace = IFace;
            temp.Scope = Scope;
        }
        #endregion
    }
    #endregion
}
