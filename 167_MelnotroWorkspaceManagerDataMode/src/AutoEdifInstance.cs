/*
 * Holds a parsed Instance construct and exports it as a tree node. The construct has a name, a
 * view reference or view list, an optional transform and designator, and six collections. The
 * constructor gives all six collections empty lists, while the single-valued parts start null.
 * Export_ToTreeView adds the node, then each assigned single part, then one group per list.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define an <i>Instance</i> construct. </summary>
    internal class AutoEdifInstance : EDIFObject
    {
        /// <summary>
        /// Forwards the parser to the base, then prepares the lists that the export relies on.
        /// </summary>
        public AutoEdifInstance(EDIFAutoParser parser)
            : base(parser)
        {
            // All six lists start empty because the export passes them without a null check.
            List_ParameterAssigns = new List<AutoEdifParameterAssign>();
            List_PortInstances = new List<AutoEdifPortInstance>();
            List_Timings = new List<AutoEdifTiming>();
            List_Properties = new List<AutoEdifProperty>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
            // FInstanceName, FViewRef and FViewList are not set here, but they also start null as
            // auto-properties.
            FTransform = null;
            FDesignator = null;
        }

        #region Properties
        /// <summary>
        /// Holds a name definition that may carry an array form, unlike the plain AutoEdifNameDef
        /// used by other constructs.
        /// </summary>
        public AutoEdifNameDefWithArray FInstanceName { get; set; }
        /// <summary>
        /// FViewRef and FViewList are separate properties; when both are set, both are exported.
        /// </summary>
        public AutoEdifViewRef FViewRef { get; set; }
        public AutoEdifViewList FViewList { get; set; }
        public List<AutoEdifParameterAssign> List_ParameterAssigns { get; set; }
        public List<AutoEdifPortInstance> List_PortInstances { get; set; }
        public List<AutoEdifTiming> List_Timings { get; set; }
        public List<AutoEdifProperty> List_Properties { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }
        public AutoEdifTransform FTransform { get; set; }

        public AutoEdifDesignator FDesignator { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "Instance"; the built node is returned to the caller.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Instance";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FInstanceName?.Export_ToTreeView(treeView, newNode, "InstanceName");
            FViewRef?.Export_ToTreeView(treeView, newNode, "ViewRef");
            FViewList?.Export_ToTreeView(treeView, newNode, "ViewList");
            // Transform and Designator are exported with the other single parts, ahead of all list
            // groups, even though they are declared after the lists.
            FTransform?.Export_ToTreeView(treeView, newNode, "Transform");
            FDesignator?.Export_ToTreeView(treeView, newNode, "Designator");
            // The list groups follow in a fixed order: parameter assigns, port instances, timings,
            // properties, comments, user data.
            EDIFObject.Export_ListToTreeView(List_ParameterAssigns, treeView, newNode, ImageIndex(), "ParameterAssigns");
            EDIFObject.Export_ListToTreeView(List_PortInstances, treeView, newNode, ImageIndex(), "PortInstances");
            EDIFObject.Export_ListToTreeView(List_Timings, treeView, newNode, ImageIndex(), "Timings");
            EDIFObject.Export_ListToTreeView(List_Properties, treeView, newNode, ImageIndex(), "Properties");
            EDIFObject.Export_ListToTreeView(List_Comments, treeView, newNode, ImageIndex(), "Comments");
            EDIFObject.Export_ListToTreeView(List_UserDataItems, treeView, newNode, ImageIndex(), "UserDataItems");
            return newNode;
        }
        #endregion
    }
}
