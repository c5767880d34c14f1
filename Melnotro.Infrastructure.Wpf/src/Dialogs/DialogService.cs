/*
 * Shows confirmations through WPF message boxes and builds custom modal dialogs in code.
 * ShowDialogCore creates a window from the factory and gives it a child container whose IUIService
 * wraps that window. It then hosts the content above a right-aligned row of buttons and blocks in
 * ShowDialog. The public overloads differ only in how content is supplied and whether buttons
 * arrive as flags or as an array, which ToButtons folds into flags.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf.Services;

namespace Melnotro.Infrastructure.Wpf.Dialogs
{
    /// <summary>
    /// Shows message boxes and modal dialogs owned by one window. A dialog gets a child container in
    /// which IUIService belongs to the dialog window, so dialogs opened from it are owned by it.
    /// </summary>
    public class DialogService(IDIContainer container, WindowReference owner, IWindowFactory windowFactory) : IDialogService
    {
        public DialogResult ShowConfirmation(string message, DialogButtons buttons, DialogButton defaultButton)
        {
            // Any other flag set, such as Yes alone or OK with No, shows only an OK button.
            MessageBoxButton boxButtons = buttons switch
            {
                DialogButtons.YesNoCancel => MessageBoxButton.YesNoCancel,
                DialogButtons.YesNo => MessageBoxButton.YesNo,
                DialogButtons.OKCancel => MessageBoxButton.OKCancel,
                _ => MessageBoxButton.OK
            };
            // With an owner window, the box is modal to that window and borrows its title; without
            // one, the box has no owner and an empty title.
            MessageBoxResult result = owner?.Window != null
                ? MessageBox.Show(owner.Window, message, owner.Window.Title, boxButtons, MessageBoxImage.Question, ToMessageBoxResult(defaultButton))
                : MessageBox.Show(message, string.Empty, boxButtons, MessageBoxImage.Question, ToMessageBoxResult(defaultButton));
            // Any other result, such as None, maps to Undefined.
            return result switch
            {
                MessageBoxResult.OK => DialogResult.OK,
                MessageBoxResult.Yes => DialogResult.Yes,
                MessageBoxResult.No => DialogResult.No,
                MessageBoxResult.Cancel => DialogResult.Cancel,
                _ => DialogResult.Undefined
            };
        }

        public DialogResult ShowConfirmation(string message, DialogButton[] buttons, DialogButton defaultButton)
        {
            return ShowConfirmation(message, ToButtons(buttons), defaultButton);
        }

        public DialogResult ShowDialog(string title, object content, DialogButtons buttons, DialogButton? defaultButton,
            Func<DialogResult, bool> canClose, Action<DialogWindow> onOpening, Action<DialogWindow> onClosed = null)
        {
            return ShowDialogCore(container, title, _ => content, buttons, defaultButton, canClose, onOpening, onClosed);
        }

        public DialogResult ShowDialog(string title, object content, DialogButton[] buttons, DialogButton? defaultButton,
            Func<DialogResult, bool> canClose = null, Action<DialogWindow> onOpening = null, Action<DialogWindow> onClosed = null)
        {
            return ShowDialogCore(container, title, _ => content, ToButtons(buttons), defaultButton, canClose, onOpening, onClosed);
        }

        public DialogResult ShowDialog<TContent>(string title, DialogButtons buttons, DialogButton? defaultButton,
            IDIContainer contentContainer, Action<DialogWindow> onOpening, Action<DialogWindow> onClosed = null)
        {
            // A null contentContainer falls back to the service's own container. Content is then
            // created from the window's child container, where IUIService belongs to this window.
            return ShowDialogCore(contentContainer ?? container, title,
                windowContainer => new ViewModelFactory(windowContainer).Create<TContent>(),
                buttons, defaultButton, null, onOpening, onClosed);
        }

        private DialogResult ShowDialogCore(IDIContainer baseContainer, string title, Func<IDIContainer, object> createContent,
            DialogButtons buttons, DialogButton? defaultButton, Func<DialogResult, bool> canClose,
            Action<DialogWindow> onOpening, Action<DialogWindow> onClosed)
        {
            Window window = windowFactory.CreateWindow(owner);
            window.Title = title;
            // The child container is built and configured before createContent runs, so content
            // created from it already sees this window's IUIService.
            IDIContainer windowContainer = baseContainer.CreateChildContainer();
            windowContainer.Configure(config => config.RegisterInstance(typeof(IUIService), null,
                new UIService(windowContainer, new WindowReference(window), windowFactory), LifetimePolicy.Singleton));

            var contentHost = new ContentControl { Content = createContent(windowContainer) };
            var buttonPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            // Stays Undefined when the window closes by any means other than a button click that
            // canClose allows, for example the title-bar close button.
            var result = DialogResult.Undefined;
            // Buttons always appear in the order OK, Yes, No, Cancel, whatever order the caller
            // gave. Each candidate becomes a one-flag set and is kept only if buttons contains it.
            // If no candidate matches, the dialog has no buttons and returns Undefined when
            // closed.
            foreach (DialogButton button in new[] { DialogButton.OK, DialogButton.Yes, DialogButton.No, DialogButton.Cancel }
                         .Where(b => buttons.HasFlag(ToButtons(new[] { b }))))
            {
                var element = new Button
                {
                    Content = button.ToString(),
                    MinWidth = 75,
                    Margin = new Thickness(4),
                    IsDefault = button == defaultButton || (defaultButton == null && (button == DialogButton.OK || button == DialogButton.Yes)),
                    IsCancel = button == DialogButton.Cancel
                };
                element.Click += (s, e) =>
                {
                    var clicked = ToResult(button);
                    // A false from canClose leaves the window open and the result unchanged, so
                    // the user can pick again.
                    if (canClose != null && !canClose(clicked))
                        return;
                    result = clicked;
                    window.Close();
                };
                buttonPanel.Children.Add(element);
            }

            var root = new DockPanel { Margin = new Thickness(8) };
            // The button row is docked to the bottom and added first, so the content, added last,
            // fills the remaining space.
            DockPanel.SetDock(buttonPanel, Dock.Bottom);
            root.Children.Add(buttonPanel);
            root.Children.Add(contentHost);
            window.Content = root;

            var dialogWindow = new DialogWindow(window, windowContainer, contentHost);
            // onOpening runs before the window is shown, so it can adjust the window or content.
            // onClosed runs after ShowDialog returns and before the result is handed back.
            onOpening?.Invoke(dialogWindow);
            window.ShowDialog();
            onClosed?.Invoke(dialogWindow);
            return result;
        }

        private static DialogButtons ToButtons(DialogButton[] buttons)
        {
            var set = DialogButtons.None;
            // A null array counts as no buttons. Duplicates are OR-ed in harmlessly, and any value
            // other than OK, Yes or No becomes Cancel.
            foreach (DialogButton button in buttons ?? Array.Empty<DialogButton>())
            {
                set |= button switch
                {
                    DialogButton.OK => DialogButtons.OK,
                    DialogButton.Yes => DialogButtons.Yes,
                    DialogButton.No => DialogButtons.No,
                    _ => DialogButtons.Cancel
                };
            }
            return set;
        }

        private static DialogResult ToResult(DialogButton button) => button switch
        {
            DialogButton.OK => DialogResult.OK,
            DialogButton.Yes => DialogResult.Yes,
            DialogButton.No => DialogResult.No,
            _ => DialogResult.Cancel
        };

        private static MessageBoxResult ToMessageBoxResult(DialogButton button) => button switch
        {
            DialogButton.OK => MessageBoxResult.OK,
            DialogButton.Yes => MessageBoxResult.Yes,
            DialogButton.No => MessageBoxResult.No,
            _ => MessageBoxResult.Cancel
        };
    }
}
