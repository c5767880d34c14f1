// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace DevExpress.Xpf.Core {
    /// <summary>An adorner that shows one element over the element it adorns, sized to it.</summary>
    public class AdornerContainer : Adorner {
        readonly UIElement child;

        public AdornerContainer(UIElement adornedElement, UIElement child) : base(adornedElement) {
            this.child = child;
            AddVisualChild(child);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => child;

        protected override Size MeasureOverride(Size constraint) {
            child.Measure(constraint);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize) {
            child.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
