/*
 * When the nearest Window among the element itself and its ancestors becomes hidden, keyboard
 * focus moves to the associated element. The window is looked up once, at attach time, so an
 * element that is not yet inside a Window never subscribes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;

namespace Melnotro.Comments.UI.Behaviors
{
    public class FocusOnParentWindowHideBehavior : Behavior<UIElement>
    {
        private Window parent;

        protected override void OnAttached()
        {
            base.OnAttached();
            parent = AssociatedObject.GetSelfAndAncestors().OfType<Window>().FirstOrDefault();

            if (parent != null)
            {
                parent.IsVisibleChanged += Parent_IsVisibleChanged;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            if (parent != null)
            {
                parent.IsVisibleChanged -= Parent_IsVisibleChanged;
            }
        }

        private void Parent_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the new IsVisible value, so focus moves only on a transition to hidden.
            if (!(bool)e.NewValue)
            {
                AssociatedObject.Focus();
            }
        }
    }
}
