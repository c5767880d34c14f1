/*
 * Lays out ItemsControl items as one horizontal stacked bar, where each item's share of the width
 * is its Value divided by the sum of all Values. Items are wrapped in StackedChartItem containers
 * and colored from IColorSource or at random. PositionItems then finds each container's
 * ValueBorder, sets its width and percent text, and places the containers one after another with
 * Canvas.Left. Positioning runs on Loaded, on every render, after ItemsSource changes and on
 * RunReposition, because it depends on generated containers and on ActualWidth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Altimade.UI.Infrastructure;

namespace Melnotro.Altimade.UI.Controls.StackedChart
{
    /// <summary>
    /// Interaction logic for StackedChartControl.xaml
    /// </summary>
    public partial class StackedChartControl
    {
        public static readonly DependencyProperty ChartLineHeightProperty =
            DependencyProperty.Register(nameof(ChartLineHeight), typeof(double), typeof(StackedChartControl), new PropertyMetadata(8d)); // Initial height

        /// <summary>
        /// Gap added to the running X position after each segment, default 1, so neighbouring
        /// segments sit this many units apart and the drawn span exceeds ActualWidth by the gaps
        /// between them.
        /// </summary>
        public static readonly DependencyProperty OffsetBetweenItemsProperty =
            DependencyProperty.Register(nameof(OffsetBetweenItems), typeof(double), typeof(StackedChartControl), new PropertyMetadata(1d));

        public StackedChartControl()
        {
            InitializeComponent();

            // Positioning waits for Loaded because the containers and ActualWidth that
            // PositionItems needs do not exist before then.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Depth-first search in visual-tree order, returning the first match or null. A T whose
        /// name does not match is searched into as well.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            // Confirm parent and childName are valid. 
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                // If the child is not of the right type, check its children.
                if (!(child is T childType))
                {
                    foundChild = FindChild<T>(child, childName);
                    if (foundChild != null)
                        break; // Found it!
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // The child is the right type and we have a name to match.
                    // Check the name matches before considering it found.
                    if (childType is FrameworkElement frameworkElement
                        && frameworkElement.Name == childName)
                    {
                        foundChild = childType;
                        break;
                    }

                    foundChild = FindChild<T>(child, childName);
                    if (foundChild != null)
                        break;
                }
                else
                {
                    // The child is the right type and we don't need to match by name.
                    foundChild = childType;
                    break; // Found it!
                }
            }

            return foundChild;
        }

        public double ChartLineHeight
        {
            get => (double)GetValue(ChartLineHeightProperty);
            set => SetValue(ChartLineHeightProperty, value);
        }

        public double OffsetBetweenItems
        {
            get => (double)GetValue(OffsetBetweenItemsProperty);
            set => SetValue(OffsetBetweenItemsProperty, value);
        }
        #region Overrides of ItemsControl

        /// <summary>
        /// Layout is forced first so the new containers are generated before PositionItems looks
        /// them up, and again afterwards so the widths and offsets just set take effect at once.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            UpdateLayout();
            PositionItems();
            UpdateLayout();
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Repositioning on every render keeps segment widths in step with ActualWidth after a
            // resize.
            PositionItems();
            base.OnRender(drawingContext);
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StackedChartItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StackedChartItem();
        }

        /// <summary>
        /// When the item is its own StackedChartItem, nothing is overwritten, so its own Content
        /// and Color stay. Otherwise the data item becomes Content, takes its color from
        /// IColorSource if it implements it or gets a random light brush, and is shown with
        /// ItemTemplate.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            if (ReferenceEquals(element, item))
            {
                return;
            }
            var container = (StackedChartItem)element;
            container.Content = item;
            if (item is IColorSource colorSource)
            {
                container.Color = colorSource.Color;
            }
            else
            {
                container.Color = GetRandomLightColor();
            }
            container.ContentTemplate = ItemTemplate;
        }
        #endregion

        #region Helper methods

        private static SolidColorBrush GetRandomLightColor()
        {
            Random r = new Random();
            // Each channel falls between 100 and 254 because the upper bound of Next is exclusive,
            // which keeps the colors light.
            return new SolidColorBrush(Color.FromRgb((byte)r.Next(100, 255), (byte)r.Next(100, 255), (byte)r.Next(100, 255)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            PositionItems();
            UpdateLayout();
        }

        /// <summary>
        /// Public entry point that repositions and updates layout on demand, for example after item
        /// Values change.
        /// </summary>
        public void RunReposition()
        {
            PositionItems();
            UpdateLayout();
        }

        /// <summary>
        /// Example: values 2 and 6 in a 400-wide control with offset 1 give shares 0.25 and 0.75,
        /// widths 100 and 300, and left positions 0 and 101. A container with no Border named
        /// ValueBorder in its visual tree is skipped and does not advance the position, but its
        /// Value still counts in the sum.
        /// </summary>
        private void PositionItems()
        {
            StackedChartItem[] containers = GetStackedChartItems().ToArray();
            double valueSum = containers.Sum(item => item.Value);

            double actualLineWidth = ActualWidth;
            double posX = 0;
            for (int k = 0; k < containers.Length; k++)
            {
                StackedChartItem container = containers[k];
                if (container is not null && FindChild<Border>(container, "ValueBorder") is { } valueBorder)
                {
                    SetBorderCornerRadius(valueBorder, k);

                    double valuePercent = container.Value / valueSum;
                    // P0 with the invariant culture rounds the share to a whole percent regardless
                    // of the user's locale.
                    container.Percent = valuePercent.ToString("P0", CultureInfo.InvariantCulture);

                    double containerActualWidth = actualLineWidth * valuePercent;
                    valueBorder.Width = containerActualWidth;

                    Canvas.SetLeft(container, posX);
                    posX += valueBorder.Width + OffsetBetweenItems;
                }
            }
        }

        private IEnumerable<StackedChartItem> GetStackedChartItems()
        {
            foreach (object item in Items)
            {
                // ContainerFromItem returns null for items whose container has not been generated
                // yet; those items are left out until a later pass.
                var container = (StackedChartItem)ItemContainerGenerator.ContainerFromItem(item);
                if (container is not null)
                {
                    yield return container;
                }
            }
        }

        /// <summary>
        /// Rounds the outer corners with radius 4: the left side of the first segment and the right
        /// side of the last. Other segments keep whatever radius they already have.
        /// </summary>
        private void SetBorderCornerRadius(Border valueBorder, int index)
        {
            if (index == 0)
            {
                valueBorder.CornerRadius = new CornerRadius(4, 0, 0, 4);
            }
            if (index == Items.Count - 1)
            {
                valueBorder.CornerRadius = new CornerRadius(0, 4, 4, 0);
            }
        }

        #endregion

    }
}
