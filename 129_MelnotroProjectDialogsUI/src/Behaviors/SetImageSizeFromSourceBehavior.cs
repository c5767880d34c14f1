/*
 * Sets an Image's Width and Height to those of its Source whenever the element's size changes, so
 * layout cannot stretch it away from the source's own size.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Controls;


namespace Melnotro.ProjectDialogs.UI.Behaviors;


public class SetImageSizeFromSourceBehavior : Behavior<Image>
{
    private bool   isApplying;

    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.SizeChanged += this.AssociatedObject_SizeChanged;
    }

    protected override void OnDetaching()
    {
        this.AssociatedObject.SizeChanged -= this.AssociatedObject_SizeChanged;
        base.OnDetaching();
    }

    private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (this.isApplying || this.AssociatedObject.Source == null)
            return;

        // The flag makes the handler return at once if it is entered again while Width and Height
        // are being written.
        this.isApplying = true;
        this.AssociatedObject.Width = this.AssociatedObject.Source.Width;
        this.AssociatedObject.Height = this.AssociatedObject.Source.Height;
        this.isApplying = false;
    }
}
