using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RT_MBA.DataModel;

namespace CSharpPlugin
{
    /// <summary>
    /// A node of a document's assembly tree: the document itself ("Root") and the nested
    /// assemblies loaded into it, each by its data model unique id. Saved as JSON by
    /// TreeSerializer. Written from its callers.
    /// </summary>
    public class DocumentTreeNode : IMBA_TreeNode
    {
        public string DataModelUniqueId { get; set; }
        public string Name { get; set; }
        public string Designator { get; set; }
        public string Title { get; set; }
        public List<DocumentTreeNode> Children { get; set; } = new List<DocumentTreeNode>();

        public DocumentTreeNode() { }

        public DocumentTreeNode(string dataModelUniqueId, string name, string designator, string title)
        {
            DataModelUniqueId = dataModelUniqueId;
            Name = name;
            Designator = designator;
            Title = title;
        }

        public void AddChild(DocumentTreeNode child) => Children.Add(child);

        public void RemoveChild(DocumentTreeNode child) => Children.Remove(child);

        /// <summary>
        /// The first node below <paramref name="parent"/> (depth first) that matches, with the
        /// node that holds it; null when none does.
        /// </summary>
        public Tuple<DocumentTreeNode, DocumentTreeNode> FindNode(Func<DocumentTreeNode, bool> match, DocumentTreeNode parent)
        {
            foreach (var child in parent.Children)
            {
                if (match(child))
                {
                    return Tuple.Create(child, parent);
                }
                var found = FindNode(match, child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls <paramref name="visit"/> with this node and its parent, then with each node below
        /// it, parents before their children.
        /// </summary>
        public void Traverse(Action<DocumentTreeNode, DocumentTreeNode> visit, DocumentTreeNode parent)
        {
            visit(this, parent);
            foreach (var child in Children.ToArray())
            {
                child.Traverse(visit, this);
            }
        }

        public string GetUniqueID() => DataModelUniqueId;
        public string GetName() => Name;
        public string GetDesignator() => Designator;
        public string GetTitle() => Title;
        public int GetChildCount() => Children.Count;
        public IMBA_TreeNode GetChild(int argIndex) => Children[argIndex];
    }
}
