using System;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.License.FrameViews.Controls;

/// <summary>
/// This class was based off of <see cref="StackPanel"/>.
/// </summary>
public class LicenseListPanel : Panel
{   
    /// <summary>
    /// The list keeps at least this height even when the trial panel wants more than is available,
    /// so the total can exceed the panel.
    /// </summary>
    public const double MinLicenseListAvailableHeight = 100;
    public double HeightGivenToRequestTrialBorder { get; private set; }

    /// <inheritdoc/>
    protected override Size MeasureOverride(Size availableSize)
    {
        // 1st child is licenses list.
        UIElement listElement = Children[0];

        // 2nd child is the request trial border.
        UIElement requestTrialElement = Children[1];

        // The trial panel is measured first and unbounded so its full height is known before the
        // list is sized.
        requestTrialElement.Measure(new Size
        {
            Width = double.PositiveInfinity,
            Height = double.PositiveInfinity,
        });

        // Example: 500 available and a 150 trial panel gives the list 350; 200 available gives
        // 100, not 50.
        double availableHeightForLicenses = Math.Max(availableSize.Height - requestTrialElement.DesiredSize.Height, MinLicenseListAvailableHeight);

        listElement.Measure(new Size
        {
            Width = availableSize.Width,
            Height = availableHeightForLicenses,
        });

        // Takes all offered space; an infinite available height would be returned unchanged.
        return availableSize;
    }

    /// <inheritdoc/>
    protected override Size ArrangeOverride(Size finalSize)
    {
        // 1st child is licenses list.
        UIElement listElement = Children[0];

        // 2nd child is the request trial border.
        UIElement requestTrialElement = Children[1];

        // Give desired height to the list.
        Rect listElementArrangeRect = new Rect(finalSize)
        {
            Height = listElement.DesiredSize.Height,
        };

        // The list sits at the top at its desired height and the trial panel starts right under
        // it.
        listElement.Arrange(listElementArrangeRect);

        // Give the rest of the space to the request trial.
        Rect requestTrialElementArrangeRect = new Rect(finalSize)
        {
            Y = listElement.DesiredSize.Height,
            Height = requestTrialElement.DesiredSize.Height,
        };

        requestTrialElement.Arrange(requestTrialElementArrangeRect);
        // Kept so other code can read how much height the trial panel actually got.
        HeightGivenToRequestTrialBorder = requestTrialElementArrangeRect.Height;

        return finalSize;
    }
}
