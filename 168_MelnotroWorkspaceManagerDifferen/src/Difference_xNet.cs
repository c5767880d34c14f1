/*
 * Difference records for net class names, net names and signal class names. Each only forwards its
 * six constructor arguments to the changed-object difference, so descriptors, detail text,
 * synchronize actions and change orders all come from that base. Custom display text would need
 * ObjectDescriptor1 and ObjectDescriptor2 overrides like those on the pin variants.
 */
using DXP = Melnotro.Dxp.Classes.V1;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using RT_Workspace;
namespace Melnotro.WorkspaceManager.Differences
{
  #region Difference_xNetClassName
    /// <summary>
    /// Changed net class name; no overrides.
    /// </summary>
    internal class Difference_xNetClassName : ChangedObjectDifference
    {
        #region Constructors
        public Difference_xNetClassName(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

    }
  #endregion

  #region Difference_xNetName
    /// <summary>
    /// Changed net name; no overrides.
    /// </summary>
    internal class Difference_xNetName: ChangedObjectDifference
    {
        #region Constructors
        public Difference_xNetName(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

    }
  #endregion

  #region Difference_xSignalClassName
    /// <summary>
    /// Changed signal class name; no overrides.
    /// </summary>
    internal class Difference_xSignalClassName : ChangedObjectDifference
    {
        #region Constructors
        public Difference_xSignalClassName(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

    }
  #endregion
}
