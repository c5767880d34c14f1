/*
 * Code-behind for the import wizard dialog: OK asks the view model to finish, then either closes
 * with a true dialog result or, when validation errors remain, moves the preview grid to the first
 * invalid cell and opens its editor.
 */
using SchLibGenerationTool.Import.ViewModel;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SchLibGenerationTool.Import.WpfView;

public partial class ImportWizardWindow
{
    /// <summary>
    /// Null when the DataContext is not an ImportWizardViewModel; the OK handler assumes it is set.
    /// </summary>
    private ImportWizardViewModel? ViewModel => DataContext as ImportWizardViewModel;

    public ImportWizardWindow()
    {
        InitializeComponent();
    }

    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        ViewModel!.Finish();
        if (ViewModel.HasErrors)
        {
            FocusFirstInvalidCell();
            return;
        }
        DialogResult = true;
    }

    private void FocusFirstInvalidCell()
    {
        if (PreviewGrid.ItemsSource is not IEnumerable collection) { return; }

        foreach (var item in collection)
        {
            foreach (var column in PreviewGrid.Columns)
            {
                // Scans rows, then columns, in order; each row must implement IDataErrorInfo,
                // whose indexer gives a non-empty message for an invalid field.
                if (!string.IsNullOrEmpty(((IDataErrorInfo)item)[column.FieldName]))
                {
                    PreviewGrid.CurrentItem = item;
                    PreviewGrid.CurrentColumn = column;
                    PreviewGrid.View.ShowEditor();
                    return;
                }
            }
        }
    }
}
