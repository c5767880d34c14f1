/*
 * Lists a connective's parameters and exports the non-virtual ones to a tree view under a single
 * titled node.
 */
using System;
using DXP;
using static DXP.Types;
using Rt_TreeListAdapter;
using WS_DocumentWorkspace;
using Melnotro.DotNetSupport.Collections;

namespace Melnotro.WorkspaceManager.DataModel
{
    // Container for parameters. Unless stated differently wrt each item in the container, the parameters are
    // assumed to be shared between all gates/part.
    internal class ParametersList : ConnectiveList
    {
        public ParametersList(Connective aDocument) : base(aDocument)
        {
        }

        public ParametersList(Connective aDocument, int aCapacity, int aDelta) : base(aDocument, aCapacity, aDelta)
        {
        }

        public ParametersList(Connective aDocument, CompareFunction aCompareFunction, TDuplicates aDuplicates, int aCapacity, int aDelta) : base(aDocument, aCompareFunction, aDuplicates, aCapacity, aDelta)
        {
        }

        public ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, int anImageIndex,
            string nodeTitle)
        {
            ITreeNode theNode;
            ITreeNode result = null;

            int realParamaterCount = 0;

            // This first pass only counts non-virtual Parameter items. An empty list, or one
            // holding only virtual parameters or non-Parameter items, adds no node and returns
            // null.
            ForEach(item =>
            {
                Parameter f = item as Parameter;
                if (f != null && (!f.VirtualParameter))
                {
                    realParamaterCount++;
                }
            });

            if (realParamaterCount > 0)
            {
                theNode = BasicUtils.AddTreeNode(treeView, treeNode, nodeTitle, anImageIndex, this);
                result = theNode;

                // The second pass adds each non-virtual parameter under the node just created, and
                // that node is what the method returns.
                void ExportToTreeViewLambda(object item)
                {
                    Parameter f = item as Parameter;
                    if (f != null && !f.VirtualParameter)
                    {
                        f.Export_ToTreeView(treeView, theNode);
                    }
                }

                ForEach((Action<object>) ExportToTreeViewLambda);
            }
            
            return result;
        }
    }
}
