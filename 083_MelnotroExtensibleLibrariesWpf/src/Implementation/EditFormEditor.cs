/*
 * Edit form editor that, once loaded, takes its editor template from a cell template selector and
 * then runs the base class's cell-data change handling through reflection.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.EditForm;

using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
  class EditFormEditor : DevExpress.Xpf.Grid.EditFormEditor
  {
    CellTemplateSelector selector = new CellTemplateSelector();

    public EditFormEditor()
    {
      this.Loaded += OnControlLoaded;
    }

    private void OnControlLoaded(object sender, RoutedEventArgs e)
    {
      // Deferred to Loaded dispatcher priority so the DataContext is in place first. The template
      // property and the base handler are found by name, so if either name is not found the call
      // does nothing.
      Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () =>
      {
        var editorTemplateProperty = this.EditFormCellData.GetType().GetProperty("EditorTemplate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
        editorTemplateProperty?.SetValue(this.DataContext, selector.SelectTemplate(this.DataContext, this));
        this.EditFormCellData = this.DataContext as EditFormCellData;

        var baseType = this.GetType().BaseType;
        if (baseType is not null)
        {
          var methodInfo = baseType.GetTypeInfo()
           .GetMethod("OnEditFormCellDataChanged", BindingFlags.Instance | BindingFlags.NonPublic);
          methodInfo?.Invoke(this, [this.DataContext]);
        }
      });
    }

  }
}
