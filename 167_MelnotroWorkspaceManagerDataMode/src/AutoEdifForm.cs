/*
 * Holds a Form construct and exports it as a tree node. The construct is a name reference plus
 * four collections of nested values typed as the EDIFObject base. Export_ToTreeView adds the name
 * reference, when set, and then one group per collection in a fixed order. Because each kind of
 * value is kept in its own list, the object keeps order within a kind but not between kinds.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;
namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Defines the Form construct.
    /// 
    /// The Form construct contains the NameRef construct, which links the form to an EDIF object.
    /// The construct can contain an unlimited quantity of IntVal, StrVal, Ident and Form constructs.
    /// </summary>
    internal class AutoEdifForm : EDIFObject
    {
        /// <summary>
        /// All four lists are created here because the export passes them without a null check.
        /// </summary>
        public AutoEdifForm(EDIFAutoParser parser)
            : base(parser)
        {
            // Typed as List<EDIFObject>, so any EDIFObject subclass can be stored here; nothing in
            // this class checks the element type.
            List_IntVal = new List<EDIFObject>();
            List_StrVal = new List<EDIFObject>();
            List_Ident = new List<EDIFObject>();
            List_Forms = new List<EDIFObject>();
        }
        #region Properties
        /// <summary>
        /// Null until assigned; when null, the export adds no NameRef node.
        /// </summary>
        public AutoEdifNameRef FNameRef { get; set; }
        public List<EDIFObject> List_IntVal { get; set; }
        public List<EDIFObject> List_StrVal { get; set; }
        public List<EDIFObject> List_Ident { get; set; }
        public List<EDIFObject> List_Forms { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "Form".
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Form";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameRef?.Export_ToTreeView(treeView, newNode, "NameRef");
            // Groups are always exported as IntVal, StrVal, Ident, then Forms, regardless of how
            // the values were interleaved when added.
            EDIFObject.Export_ListToTreeView(List_IntVal, treeView, newNode, ImageIndex(), "IntVal");
            EDIFObject.Export_ListToTreeView(List_StrVal, treeView, newNode, ImageIndex(), "StrVal");
            EDIFObject.Export_ListToTreeView(List_Ident, treeView, newNode, ImageIndex(), "Ident");
            EDIFObject.Export_ListToTreeView(List_Forms, treeView, newNode, ImageIndex(), "Forms");
            return newNode;
        }
        #endregion
    }
}
