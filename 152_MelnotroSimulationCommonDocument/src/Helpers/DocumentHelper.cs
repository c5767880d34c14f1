using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    /// <summary>
    /// What the dashboard reads of a schematic's design-model document: its components (only those
    /// fitted in the project's current variant when asked), its nets, the other schematic sheets of
    /// its project and the text of its .NSX text frames.
    /// </summary>
    public static class DocumentHelper
    {
        public static IEnumerable<IComponent> GetComponents(this IDocument document, bool onlyForActiveVariant)
        {
            if (document == null)
                yield break;

            var variant = onlyForActiveVariant ? document.DM_Project()?.DM_CurrentProjectVariant() : null;
            var count = document.DM_ComponentCount();
            for (var i = 0; i < count; i++)
            {
                var component = document.DM_Components(i);
                if (component == null)
                    continue;

                // A component the current variant does not fit takes no part in the simulation.
                var variation = variant?.DM_FindComponentVariationByUniqueId(component.DM_UniqueIdName());
                if (variation?.DM_VariationKind() == TVariationKind.eVarNotFitted)
                    continue;

                yield return component;
            }
        }

        public static IEnumerable<INet> GetNets(this IDocument document)
        {
            if (document == null)
                yield break;

            var count = document.DM_NetCount();
            for (var i = 0; i < count; i++)
            {
                var net = document.DM_Nets(i);
                if (net != null)
                    yield return net;
            }
        }

        /// <summary>
        /// The other logical documents of the document's project that are of its kind, in the
        /// project's order.
        /// </summary>
        public static IEnumerable<IDocument> GetSiblings(this IDocument document)
        {
            var project = document?.DM_Project();
            if (project == null)
                yield break;

            var count = project.DM_LogicalDocumentCount();
            for (var i = 0; i < count; i++)
            {
                var sibling = project.DM_LogicalDocuments(i);
                if (sibling == null || ReferenceEquals(sibling, document)
                    || string.Equals(sibling.DM_FullPath(), document.DM_FullPath(), StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(sibling.DM_DocumentKind(), document.DM_DocumentKind(), StringComparison.OrdinalIgnoreCase))
                    continue;

                yield return sibling;
            }
        }

        /// <summary>
        /// The text of every .NSX text frame of the document and its siblings, one block after the
        /// other; empty when there is none.
        /// </summary>
        public static string GetTotalNsxText(IDocument document)
        {
            if (document == null)
                return string.Empty;

            var blocks = new List<string>();
            foreach (var doc in new[] { document }.Concat(document.GetSiblings()))
            {
                var count = doc.DM_TextFrameCount();
                for (var i = 0; i < count; i++)
                {
                    var text = doc.DM_TextFrames(i)?.DM_Text();
                    if (NsxUtils.IsNsxBlock(text))
                        blocks.Add(NsxUtils.GetNsxText(text));
                }
            }

            return string.Join(Environment.NewLine, blocks);
        }
    }
}
