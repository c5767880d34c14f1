/*
 * Connects a list of component issues to an internal data object that the control's template can
 * bind to. When the assigned list raises collection change notifications, the control subscribes
 * to them so that adding or removing issues refreshes the data without reassigning the property.
 * Replacing the list detaches the handler from the old one and attaches it to the new one,
 * followed by an immediate refresh. A button press reported by the data object runs the popup
 * command, if one is set.
 */
using Melnotro.Edp.UI.Controls.ComponentHealth;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Melnotro.Edp.UI.Controls;

public class ComponentHealthIndicator : global::System.Windows.Controls.Control
{
  public static readonly DependencyProperty ComponentIssuesProperty = global::System.Windows.DependencyProperty.Register("ComponentIssues", typeof(IList<ComponentIssuesInfo>), typeof(ComponentHealthIndicator), new global::System.Windows.PropertyMetadata(new global::System.Windows.PropertyChangedCallback(global::Melnotro.Edp.UI.Controls.ComponentHealthIndicator.ComponentIssuesChanged)));

  internal static readonly global::System.Windows.DependencyProperty ComponentHealthDataProperty = global::System.Windows.DependencyProperty.Register("ComponentHealthData", typeof(ComponentHealthIndicatorData), typeof(ComponentHealthIndicator), new global::System.Windows.PropertyMetadata(null));

  public static readonly DependencyProperty OnPopupShowCommandProperty = DependencyProperty.Register(nameof(PopupWindowOpenedCommand), typeof(ICommand), typeof(ComponentHealthIndicator), new global::System.Windows.PropertyMetadata(null));

  /// <summary>
  /// Created once per instance and reused, so that the exact delegate added to a collection can
  /// later be removed from it.
  /// </summary>
  private NotifyCollectionChangedEventHandler? issuesCollectionChangedHandler;

  public ICommand? PopupWindowOpenedCommand
  {
    get => (ICommand?)GetValue(OnPopupShowCommandProperty);
    set => SetValue(OnPopupShowCommandProperty, value);
  }

  public ComponentHealthIndicator()
  {
    // Each instance gets its own data object, so indicators never share state.
    ComponentHealthData = new ComponentHealthIndicatorData();

    ComponentHealthData.PopupButtonPressed += (sender, args) =>
    {
      PopupWindowOpenedCommand?.Execute(null);
    };
  }

  public IList<ComponentIssuesInfo> ComponentIssues
  {
    get => (IList<ComponentIssuesInfo>)GetValue(ComponentIssuesProperty);
    set => SetValue(ComponentIssuesProperty, value);
  }

  internal ComponentHealthIndicatorData ComponentHealthData
  {
    get => (ComponentHealthIndicatorData)GetValue(ComponentHealthDataProperty);
    set => SetValue(ComponentHealthDataProperty, value);
  }

  private static void ComponentIssuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    if (d is ComponentHealthIndicator component)
    {
      // Every change goes through this cached delegate; a new lambda each time would make the
      // unsubscribe below remove nothing.
      NotifyCollectionChangedEventHandler? handler = component.issuesCollectionChangedHandler ??= (o, args) =>
      {
        component.UpdateState();
      };
      if (e.OldValue is  global::System.Collections.Specialized.INotifyCollectionChanged oldCollection)
      {
        oldCollection.CollectionChanged -= handler;
      }
      if (e.NewValue is  global::System.Collections.Specialized.INotifyCollectionChanged newCollection)
      {
        newCollection.CollectionChanged += handler;
      }
      // Runs even when the new list is null or sends no notifications, so the data always matches
      // the current value.
      component.UpdateState();
    }
  }

  private void UpdateState()
  {
    ComponentHealthData?.Update(ComponentIssues);
  }
}
