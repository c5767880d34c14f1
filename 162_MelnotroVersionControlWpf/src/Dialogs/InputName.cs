/*
 * A name-entry dialog that drives its window directly instead of deriving from WpfServerDialog.
 * The view is cast to an ExternallyOwnedWindow, the view model becomes its DataContext, and the
 * window closes when the view model raises OnDialogResultSet. Its text properties all read from
 * and write to the view model.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace Melnotro.VersionControl.Wpf.Dialogs;

public class InputName : IInputNameDialog
{
    private readonly IInputNameViewModel viewModel;
    private readonly IInputNameView view;
    private readonly ExternallyOwnedWindow window;

    /// <summary>
    /// Implemented explicitly, so Title is reachable only through IInputNameDialog and is stored in
    /// the view model.
    /// </summary>
    string IInputNameDialog.Title
    {
        get => viewModel.Title;
        set => viewModel.Title = value;
    }

    public string Description
    {
        get => viewModel.Description;
        set => viewModel.Description = value;
    }

    public string OkButton
    {
        get => viewModel.OkButton;
        set => viewModel.OkButton = value;
    }

    public string CancelButton
    {
        get => viewModel.CancelButton;
        set => viewModel.CancelButton = value;
    }

    public string? Input
    {
        get => viewModel.Input;
        set => viewModel.Input = value;
    }


    public InputName(IInputNameView view, IInputNameViewModel viewModel)
    {
        this.viewModel = viewModel;
        this.view = view;
        // The view must be an ExternallyOwnedWindow. Otherwise the as-cast gives null, and the
        // next line throws NullReferenceException.
        window = this.view as ExternallyOwnedWindow;
        window.DataContext = this.viewModel;
        // Closing here is what ends the modal loop in ShowUserDialog once the view model sets a
        // result.
        viewModel.OnDialogResultSet += (sender, args) =>
        {
            window.Close();
        };
    }

    /// <summary>
    /// Blocks until the window closes, then returns the view model's DialogResult, not the one from
    /// ShowDialog.
    /// </summary>
    public bool? ShowUserDialog()
    {
        window.ShowDialog();
        return viewModel.DialogResult;
    }

    /// <summary>
    /// Non-modal: it returns at once, and no result is read here.
    /// </summary>
    public void Show()
    {
        window.Show();
    }
}
