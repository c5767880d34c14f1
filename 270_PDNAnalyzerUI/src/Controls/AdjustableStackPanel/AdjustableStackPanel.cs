/*
 * Lays out children like a StackPanel, except that children marked with the AdjustableSize
 * attached property share the space along the stacking axis that the other children leave free.
 * MeasureOverride splits the visual children into fixed and adjustable lists and measures the
 * fixed ones with unlimited length along the axis. It then gives the leftover length to the
 * adjustable ones: small ones keep their natural size, and larger ones split the rest equally.
 * With an infinite axis or no adjustable child, measuring falls back to StackPanel, and arranging
 * is always inherited from StackPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.Controls.AdjustableStackPanel;

/// <summary>
/// Represent StackPanel, which can increase its size to free space, if child has <see cref="AdjustableSizeProperty"/> = true
/// </summary>
public class AdjustableStackPanel: StackPanel
{
    /// <summary>
    /// Get attached property using this method
    /// </summary>
    public static bool GetAdjustableSize(DependencyObject d)
    {
        return (bool)d.GetValue(AdjustableSizeProperty);
    }

    /// <summary>
    /// Set attached property using this method
    /// </summary>
    public static void SetAdjustableSize(DependencyObject d, bool value)
    {
        d.SetValue(AdjustableSizeProperty, value);
    }

    /// <summary>
    /// Registered without metadata, so the value defaults to false and a child is fixed-size unless
    /// marked.
    /// </summary>
    public static readonly DependencyProperty AdjustableSizeProperty =
        DependencyProperty.RegisterAttached("AdjustableSize", typeof(bool), typeof(AdjustableStackPanel));

    protected override Size MeasureOverride(Size constraint)
    {
        // With no finite length along the stacking axis there is no leftover space to share.
        if ((double.IsInfinity(constraint.Width) && Orientation == Orientation.Horizontal)
            || (double.IsInfinity(constraint.Height) && Orientation == Orientation.Vertical))
        {
            return base.MeasureOverride(constraint);
        }

        Size panelDesiredSize = new Size();
        List<UIElement> autoChildrenList = new List<UIElement>();
        List<UIElement> children = new List<UIElement>();
            
        ChildrenToLists(autoChildrenList, children);

        // Without adjustable children the layout matches a plain StackPanel.
        if (!autoChildrenList.Any())
        {
            return base.MeasureOverride(constraint);
        }

        if (Orientation == Orientation.Horizontal)
        {
            // Fixed children get unlimited width and the panel's height, so each one reports its
            // natural width.
            MeasureElements(children, new Size(double.PositiveInfinity, constraint.Height));

            panelDesiredSize.Height = children.Select(x => x.DesiredSize.Height).DefaultIfEmpty(0).Max();
            panelDesiredSize.Width = children.Sum(x => x.DesiredSize.Width);
                
            // This is the width left for adjustable children; when the fixed children already fill
            // or exceed the constraint, the method returns before the adjustable ones are
            // measured.
            double widthDif = constraint.Width - panelDesiredSize.Width;
            if (widthDif <= 0)
            {
                return panelDesiredSize;
            }

            MeasureAdjustableElementsUsingWidthConstrain(autoChildrenList, widthDif, constraint.Height);

            // Panel height is the tallest child of either group, and its width adds the adjustable
            // children's measured widths to the fixed total.
            panelDesiredSize.Height = Math.Max(panelDesiredSize.Height, autoChildrenList.Max(x => x.DesiredSize.Height));
            panelDesiredSize.Width += autoChildrenList.Sum(x => x.DesiredSize.Width);
        }
        else
        {
            // Same steps as the horizontal case, with width and height swapped.
            MeasureElements(children, new Size(constraint.Width, double.PositiveInfinity));

            panelDesiredSize.Height = children.Sum(x => x.DesiredSize.Height);
            panelDesiredSize.Width = children.Select(x => x.DesiredSize.Width).DefaultIfEmpty(0).Max();

            double heightDif = constraint.Height - panelDesiredSize.Height;
            if (heightDif <= 0)
            {
                return panelDesiredSize;
            }

            MeasureAdjustableElementsUsingHeightConstrain(autoChildrenList, constraint.Width, heightDif);

            panelDesiredSize.Height += autoChildrenList.Sum(x => x.DesiredSize.Height);
            panelDesiredSize.Width = Math.Max(panelDesiredSize.Width, autoChildrenList.Max(x => x.DesiredSize.Width));
        }

        return panelDesiredSize;
    }

    /// <summary>
    /// An equal share is width / count; elements narrower than that keep their natural size, and
    /// the rest split what those leave. Example: width 300 and natural widths 50, 200 and 400 give
    /// a share of 100, so the 50 stays, the rest is 250, and 200 and 400 are each measured at 125.
    /// </summary>
    private void MeasureAdjustableElementsUsingWidthConstrain(List<UIElement> elements, double width, double height)
    {
        MeasureElements(elements, new Size(double.PositiveInfinity, height));

        double elementMaxWidth = width / elements.Count;

        IEnumerable<UIElement> smallWidthElements = elements.Where(x => x.DesiredSize.Width < elementMaxWidth).ToArray();
        IEnumerable<UIElement> bigWidthElements = elements.Except(smallWidthElements).ToArray();

        double rest = width - smallWidthElements.Sum(x => x.DesiredSize.Width);
        // When every element fits its share, the big set is empty, so the division by zero yields
        // a value that no element receives.
        MeasureElements(bigWidthElements, new Size(rest / bigWidthElements.Count(), height));
    }

    /// <summary>
    /// Height counterpart of the width method, using the same split rule.
    /// </summary>
    private void MeasureAdjustableElementsUsingHeightConstrain(List<UIElement> elements, double width, double height)
    {
        MeasureElements(elements, new Size(width, double.PositiveInfinity));

        double elementMaxHeight = height / elements.Count;

        IEnumerable<UIElement> smallHeightElements = elements.Where(x => x.DesiredSize.Height < elementMaxHeight).ToArray();
        IEnumerable<UIElement> bigHeightElements = elements.Except(smallHeightElements).ToArray();

        double rest = height - smallHeightElements.Sum(x => x.DesiredSize.Height);
        MeasureElements(bigHeightElements, new Size(width, rest / bigHeightElements.Count()));
    }

    /// <summary>
    /// Sorts visual children by the AdjustableSize flag and skips any visual that is not a
    /// UIElement.
    /// </summary>
    private void ChildrenToLists(List<UIElement> autoChildren, List<UIElement> children)
    {
        for (int i = 0; i < VisualChildrenCount; i++)
        {
            if (GetVisualChild(i) is not UIElement child)
            {
                continue;
            }

            if (!GetAdjustableSize(child))
            {
                children.Add(child);
            }
            else
            {
                autoChildren.Add(child);
            }
        }
    }

    private void MeasureElements(IEnumerable<UIElement> children, Size constraint)
    {
        foreach (UIElement item in children)
        {
            item.Measure(constraint);
        }
    }
}
