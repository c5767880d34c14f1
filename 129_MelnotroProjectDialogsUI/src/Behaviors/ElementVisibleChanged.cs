/*
 * Runs a bound command whenever an element becomes visible or hidden. After a forced layout pass,
 * the element's Size is passed as the parameter, and CanExecute receives the same Size.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class ElementVisibleChanged : Behavior<UIElement>
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ElementVisibleChanged));
    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.IsVisibleChanged += Element_IsVisibleChanged;
    }

    private void Element_IsVisibleChanged(object sender,
        DependencyPropertyChangedEventArgs e)
    {
        if (Command == null)
        {
            return;
        }
        
        // Visibility has just changed, so RenderSize may still come from the previous layout;
        // forcing layout first lets the command see the current size.
        AssociatedObject.UpdateLayout();
        var size = AssociatedObject.RenderSize;

        if (Command.CanExecute(size))
        {
            Command.Execute(size);
        }
    }

    protected override void OnDetaching()
    {
        AssociatedObject.IsVisibleChanged -= Element_IsVisibleChanged;
        base.OnDetaching();
    }
}
