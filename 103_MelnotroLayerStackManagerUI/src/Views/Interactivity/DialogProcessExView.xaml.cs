/*
 * Shows a titled dialog built from a DialogProcessContextEx, with its description and one button
 * per available result, and writes the user's choice back into that context. The public
 * constructor chains to the internal one, which loads the XAML, sizes and centers the window and
 * hooks the Enter key. It then copies the context's description and result list into bound
 * properties. A content button click stores the result taken from the button's Tag, and Enter
 * stores OK; both then close the window, so the caller reads context.Result afterwards.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional.Wpf.Abstracts;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.LayerStackManager.Implementation.Interaction;

namespace Melnotro.LayerStackManager.UI.Views.Interactivity;

/// <summary>
/// Extended version of the dialogs process, closer to modern user interaction.
/// </summary>
public partial class DialogProcessExView : ExternallyOwnedWindow, INotifyPropertyChanged
{
    /// <summary>
    /// Buttons presenter class.
    /// </summary>
    public class ButtonPresenter : ObservableObject
    {
        private string name;
        private DialogProcessResult result;

        /// <summary>
        /// Ctor.
        /// </summary>
        public ButtonPresenter(string name, DialogProcessResult result)
        {
            this.name = name;
            this.result = result;
        }

        /// <summary>
        /// Button name.
        /// </summary>
        public string Name
        {
            get => name;
            set => this.SetAndNotify(ref name, value);
        }

        /// <summary>
        /// Button result.
        /// </summary>
        public DialogProcessResult Result
        {
            get => result;
            set => this.SetAndNotify(ref result, value);
        }
    }

    /// <summary>
    /// Shared by both handlers, which write the chosen result into it before closing.
    /// </summary>
    private readonly DialogProcessContextEx context;

    private ObservableCollectionEx<ButtonPresenter> buttons;
    private string description;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="context">Dialog context.</param>
    public DialogProcessExView(DialogProcessContextEx context)
        : this(ExternallyOwnedWindow.GetCurrentProcessWindow(), context.DisplayName)
    {
        this.context = context;

        // Assigning through the property raises PropertyChanged, so bindings pick up the text.
        Description = context.Description;

        Buttons = new ObservableCollectionEx<ButtonPresenter>();

        var buttonsource = context.AvailableDialogResults;
        foreach (var btn in buttonsource)
        {
            // Each tuple's second item becomes the label and its first item the result, and
            // buttons are added in the source's order.
            var btnPresenter = new ButtonPresenter(btn.Item2, btn.Item1);
            Buttons.Add(btnPresenter);
        }
    }

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="parentWindow">Parent window handle.</param>
    /// <param name="title">Title string.</param>
    internal DialogProcessExView(IntPtr parentWindow, string title)
        : base(parentWindow)
    {
        InitializeComponent();

        SizeToContent = SizeToContent.WidthAndHeight;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        Title = title;

        // PreviewKeyDown tunnels, so Enter is seen here before the focused child gets it.
        this.PreviewKeyDown += SharedLayerRemoveProcessViewPreviewKeyDown;

        this.CenterWindowOnScreen();
    }

    private void SharedLayerRemoveProcessViewPreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            context.Result = DialogProcessResult.OK;
            Close();

            // Marking the event handled stops Enter from reaching focused controls after the
            // window has closed.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Buttons.
    /// </summary>
    public ObservableCollectionEx<ButtonPresenter> Buttons
    {
        get => buttons;
        set
        {
            buttons = value;
            // CallerMemberName supplies "Buttons", so bindings refresh when the whole collection
            // is replaced.
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Description.
    /// </summary>
    public string Description
    {
        get => description;
        set
        {
            description = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Event for property changed.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Fires <see cref="PropertyChanged"/>.
    /// </summary>
    /// <param name="propertyName">Property name.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnContentButtonClick(object sender, RoutedEventArgs e)
    {
        // A sender that is not a Button gives null, so the click is ignored and the window stays
        // open.
        var btn = sender as Button;
        if (btn != null)
        {
            // The Tag must hold a boxed DialogProcessResult; any other value makes the cast throw
            // before Close runs.
            context.Result = (DialogProcessResult)(btn.Tag);
            Close();
        }
    }
}
