/*
 * Lazily yields a node and every node below it, parents before children, using an explicit stack
 * rather than recursion.
 */
using VaultExplorer.Common.Interfaces.UI;
using System.Collections.Generic;

namespace VaultExplorer.Wpf.Extensions
{
    internal static class TreeNodeExtensions
    {
        public static IEnumerable<ITreeNode> EnumerateSubTree(this ITreeNode root)
        {
            Stack<ITreeNode> stack = new Stack<ITreeNode>();
            stack.Push(root);

            while (stack.Count > 0)
            {
                ITreeNode node = stack.Pop();

                yield return node;

                // Children are pushed in order, so they pop in reverse: for children A and B, B's
                // subtree comes out before A.
                foreach (ITreeNode child in node.Nodes)
                {
                    stack.Push(child);
                }
            }
        }
    }
}
