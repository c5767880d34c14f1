using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;

namespace SelsaRix.UI
{
    /// <summary>
    /// The dialogs of the SelsaRix add-ins: messages with links, yes/no questions, sign-in errors,
    /// the wait cursor and one shared progress window. A dialog given no owner is owned by the
    /// window set with SetParentWindow (the CAD host's main window), when one is set. An
    /// EventHandler argument is hooked to the dialog's Shown event.
    /// </summary>
    public static class UIHelper
    {
        private static IntPtr parentWindow = IntPtr.Zero;
        private static ProgressDialog progressDialog;

        public static void SetParentWindow(IntPtr handle)
        {
            parentWindow = handle;
        }

        public static void SetMouseWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void SetMouseDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        #region Messages

        public static void ShowMessage(string message, EMessageBoxIcon icon, List<Tuple<string, string>> links = null, EventHandler onShown = null)
        {
            ShowMessage(message, null, icon, links, onShown);
        }

        public static void ShowMessage(string message, EMessageBoxIcon icon, EventHandler onShown)
        {
            ShowMessage(message, null, icon, null, onShown);
        }

        /// <param name="useParentWindow">False shows the box without an owner.</param>
        public static void ShowMessage(string message, string title, EMessageBoxIcon icon, List<Tuple<string, string>> links = null, EventHandler onShown = null, bool useParentWindow = true)
        {
            using (var form = CreateMessageForm(message, title, icon, onShown, true))
            {
                form.LinkFactory(links);
                form.ShowDialog(useParentWindow ? DefaultOwner : null);
            }
        }

        /// <param name="onLinkClicked">Gets a clicked link's text and target instead of the target being opened.</param>
        /// <param name="closeOnLinkClick">Close the box after a link is clicked.</param>
        public static void ShowMessage(WindowWrapper owner, string message, string title, EMessageBoxIcon icon, List<Tuple<string, string>> links = null, Action<string, string> onLinkClicked = null, EventHandler onShown = null, bool closeOnLinkClick = true)
        {
            using (var form = CreateMessageForm(message, title, icon, onShown, closeOnLinkClick))
            {
                form.LinkFactory(links);
                if (onLinkClicked != null) form.OnLinkClicked += onLinkClicked;
                form.ShowDialog(owner ?? DefaultOwner);
            }
        }

        /// <param name="links">(text, target, label) rows; the label stands before the link.</param>
        public static void ShowMessage(WindowWrapper owner, string message, string title, EMessageBoxIcon icon, List<Tuple<string, string, string>> links, Action<string, string> onLinkClicked = null, EventHandler onShown = null, bool closeOnLinkClick = true)
        {
            using (var form = CreateMessageForm(message, title, icon, onShown, closeOnLinkClick))
            {
                form.LinkFactory(links);
                if (onLinkClicked != null) form.OnLinkClicked += onLinkClicked;
                form.ShowDialog(owner ?? DefaultOwner);
            }
        }

        /// <summary>
        /// A box that stays above other windows with OK and Cancel; true when OK is pressed.
        /// </summary>
        public static bool ShowMessageOnTop(WindowWrapper owner, string message, string title, EMessageBoxIcon icon)
        {
            return ShowQuestion(owner ?? DefaultOwner, message, title, "&OK", "&Cancel", null, MessageBoxHyperLinkForm.GetIcon(icon), null, true) == DialogResult.Yes;
        }

        /// <param name="useParentWindow">False shows the box without an owner.</param>
        public static void ShowErrorMessage(string message, string title, List<Tuple<string, string>> links = null, bool useParentWindow = true)
        {
            ShowMessage(message, title, EMessageBoxIcon.Error, links, null, useParentWindow);
        }

        /// <param name="useParentWindow">False shows the box without an owner.</param>
        public static void ShowWarningMessage(string message, string title, bool useParentWindow = true)
        {
            ShowMessage(message, title, EMessageBoxIcon.Warning, null, null, useParentWindow);
        }

        /// <summary>
        /// A sign-in error: the message and the server and login it was tried with, so the user
        /// knows which settings to correct.
        /// </summary>
        public static void ShowConfigurationError(string title, string message, ConfigurationModel configuration)
        {
            ShowConfigurationError(null, title, message, configuration);
        }

        public static void ShowConfigurationError(IWin32Window owner, string title, string message, ConfigurationModel configuration, EventHandler onShown = null)
        {
            var text = message;
            if (configuration != null)
            {
                text += $"\n\nServer: {configuration.UrlApi}\nLogin: {configuration.UserLogin}";
            }

            using (var form = CreateMessageForm(text, title, EMessageBoxIcon.Error, onShown, true))
            {
                form.ShowDialog(owner ?? DefaultOwner);
            }
        }

        #endregion

        #region Questions

        public static bool ShowYesNoDialog(WindowWrapper owner, string message)
        {
            return ShowYesNoDialog(owner, message, null, "&Yes", "&No", null);
        }

        /// <summary>
        /// True when the yes button is pressed.
        /// </summary>
        /// <param name="tooltip">Shown over the message; empty for none.</param>
        /// <param name="topMost">Keep the question above other windows.</param>
        public static bool ShowYesNoDialog(WindowWrapper owner, string message, string title, string yesText, string noText, string tooltip, EventHandler onShown = null, bool topMost = false)
        {
            return ShowQuestion(owner ?? DefaultOwner, message, title, yesText, noText, tooltip, MessageBoxHyperLinkForm.GetIcon(EMessageBoxIcon.Question), onShown, topMost) == DialogResult.Yes;
        }

        /// <summary>
        /// True for yes, false for no, null when the question is closed without an answer.
        /// </summary>
        /// <param name="useParentWindow">Without an owner, let the host's main window own it.</param>
        public static bool? ShowYesNoDialog(WindowWrapper owner, string message, string title, MessageBoxIcon icon, bool topMost, bool useParentWindow)
        {
            var answer = ShowQuestion(owner ?? (useParentWindow ? DefaultOwner : null), message, title, "&Yes", "&No", null, GetSystemIcon(icon), null, topMost);
            if (answer == DialogResult.Yes) return true;
            if (answer == DialogResult.No) return false;
            return null;
        }

        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                default: return SystemIcons.Application;
            }
        }

        private static DialogResult ShowQuestion(IWin32Window owner, string message, string title, string yesText, string noText, string tooltip, Icon icon, EventHandler onShown, bool topMost)
        {
            using (var form = new Form())
            using (var toolTip = new ToolTip())
            {
                form.Text = title ?? "[SelsaRix]";
                form.Icon = Properties.Resources.selsaRix;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.TopMost = topMost;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(12);

                var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Dock = DockStyle.Fill };
                var iconBox = new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 0) };
                var label = new Label { Text = message, AutoSize = true, MaximumSize = new Size(420, 0) };
                if (!string.IsNullOrEmpty(tooltip)) toolTip.SetToolTip(label, tooltip);
                var yesButton = new Button { Text = yesText, DialogResult = DialogResult.Yes, AutoSize = true };
                var noButton = new Button { Text = noText, DialogResult = DialogResult.No, AutoSize = true };
                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
                buttons.Controls.Add(noButton);
                buttons.Controls.Add(yesButton);
                layout.Controls.Add(iconBox, 0, 0);
                layout.Controls.Add(label, 1, 0);
                layout.Controls.Add(buttons, 1, 1);
                form.Controls.Add(layout);
                form.AcceptButton = yesButton;
                form.CancelButton = noButton;
                if (onShown != null) form.Shown += onShown;

                // The close box leaves the question with neither answer (DialogResult.Cancel).
                return form.ShowDialog(owner);
            }
        }

        #endregion

        #region Workspace

        /// <summary>
        /// Shows the add-in's workspace: the folder that holds its configuration file (and the
        /// files the add-in keeps beside it), opened in the system's file browser. Without a
        /// configuration file, or when the folder cannot be opened, says so over the owner window.
        /// </summary>
        public static void ShowWorkspaceManager(string configurationFilePath, IntPtr ownerHandle)
        {
            var owner = ownerHandle == IntPtr.Zero ? null : new WindowWrapper(ownerHandle);
            var folder = string.IsNullOrEmpty(configurationFilePath) ? null : System.IO.Path.GetDirectoryName(configurationFilePath);
            if (string.IsNullOrEmpty(folder))
            {
                ShowMessage(owner, "No SelsaRix configuration has been saved yet.", "[SelsaRix] - Workspace", EMessageBoxIcon.Warning);
                return;
            }

            try
            {
                System.IO.Directory.CreateDirectory(folder);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(folder) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                ShowMessage(owner, "The SelsaRix workspace '" + folder + "' cannot be opened: " + e.Message, "[SelsaRix] - Workspace", EMessageBoxIcon.Error);
            }
        }

        #endregion

        #region Progress

        /// <summary>
        /// Shows the shared progress window without blocking; a window already shown stays.
        /// </summary>
        public static void ShowProgressDialog(bool topMost = false)
        {
            if (progressDialog != null && !progressDialog.IsDisposed) return;

            progressDialog = new ProgressDialog { TopMost = topMost, StartPosition = FormStartPosition.CenterScreen };
            progressDialog.Show(DefaultOwner);
            progressDialog.Refresh();
        }

        /// <summary>
        /// Sets the shared progress window's caption and value; callable from any thread.
        /// </summary>
        public static void UpdateProgressDialog(string caption, int value)
        {
            var dialog = progressDialog;
            if (dialog == null || dialog.IsDisposed) return;

            dialog.SetCaptionText(caption);
            dialog.SetCurrentProgressValue(value);
            if (!dialog.InvokeRequired) dialog.Refresh();
        }

        /// <summary>
        /// Closes the shared progress window; callable from any thread.
        /// </summary>
        public static void CloseProgressDialog()
        {
            var dialog = progressDialog;
            progressDialog = null;
            if (dialog == null || dialog.IsDisposed) return;

            if (dialog.InvokeRequired)
                dialog.Invoke(new Action(dialog.Close));
            else
                dialog.Close();
        }

        #endregion

        private static IWin32Window DefaultOwner => parentWindow == IntPtr.Zero ? null : new WindowWrapper(parentWindow);

        private static MessageBoxHyperLinkForm CreateMessageForm(string message, string title, EMessageBoxIcon icon, EventHandler onShown, bool closeOnLinkClick)
        {
            var form = new MessageBoxHyperLinkForm(icon, false, closeOnLinkClick)
            {
                WindowTitle = title,
                MainLabelText = message
            };
            if (onShown != null) form.Shown += onShown;
            return form;
        }
    }
}
