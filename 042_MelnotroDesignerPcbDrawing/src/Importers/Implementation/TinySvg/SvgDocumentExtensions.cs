/*
 * Tree-walking helpers over SvgContainer children. Both walk depth-first, parent before its
 * children, and yield lazily, so changes to the tree during enumeration affect the result.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public static class SvgDocumentExtensions
{
    public static IEnumerable<SvgElement> ChildrenFlatten(this SvgContainer container)
    {
        foreach (SvgElement child in container.Children)
        {
            yield return child;
            if (child is SvgContainer childContainer)
            {
                foreach (SvgElement element in childContainer.ChildrenFlatten())
                {
                    yield return element;
                }
            }
        }
    }

    /// <summary>
    /// Includes the starting element itself unless skip matches it. When skip matches a container,
    /// skipChildren decides whether its whole subtree is dropped too. For example, for a skipped
    /// group G holding line L, skipChildren true yields neither, while false still yields L, unless
    /// L is skipped itself.
    /// </summary>
    public static IEnumerable<SvgElement> TraverseElements(this SvgElement element, Predicate<SvgElement> skip, bool skipChildren)
    {
        var skipElement = skip(element);
        if (!skipElement)
        {
            yield return element;
        }

        if (element is SvgContainer container)
        {
            if (!skipElement || !skipChildren)
            {
                foreach (var child in container.Children)
                {
                    foreach (var result in child.TraverseElements(skip, skipChildren))
                    {
                        yield return result;
                    }
                }
            }
        }
    }
}
