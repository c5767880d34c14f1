/*
 * Declares two attached ICommand properties that report when a batch of cell changes begins and
 * ends. ClearCellsBehavior, EditMultipleRowsBehavior and PasteCellsBehavior read these from the
 * view and execute each with a null parameter around the cell values they write.
 */
namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors;

using System.Windows;
using System.Windows.Input;

public class CellsHelper
{
    #region BeginCellsChangeCommand

    public static ICommand GetBeginCellsChangeCommand(UIElement element)
    {
        return (ICommand)element.GetValue(BeginCellsChangeCommandProperty);
    }

    public static void SetBeginCellsChangeCommand(UIElement element, ICommand value)
    {
        element.SetValue(BeginCellsChangeCommandProperty, value);
    }

    /// <summary>
    /// Defaults to null, and callers use ?.Execute, so leaving the command unset simply skips the
    /// notification.
    /// </summary>
    public static readonly DependencyProperty BeginCellsChangeCommandProperty =
        DependencyProperty.RegisterAttached("BeginCellsChangeCommand", typeof(ICommand), typeof(CellsHelper), 
      new FrameworkPropertyMetadata(null));
    #endregion

    #region EndCellsChangeCommand
    public static ICommand GetEndCellsChangeCommand(UIElement element)
    {
        return (ICommand)element.GetValue(EndCellsChangeCommandProperty);
    }
    public static void SetEndCellsChangeCommand(UIElement element, ICommand value)
    {
        element.SetValue(EndCellsChangeCommandProperty, value);
    }

    /// <summary>
    /// Clearing and pasting run this from a finally block, so it follows the Begin command even
    /// when writing values throws.
    /// </summary>
    public static readonly DependencyProperty EndCellsChangeCommandProperty =
        DependencyProperty.RegisterAttached("EndCellsChangeCommand", typeof(ICommand), typeof(CellsHelper), 
      new FrameworkPropertyMetadata(null));
    #endregion
}
