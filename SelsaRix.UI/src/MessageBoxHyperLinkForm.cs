using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.UI
{
    /// <summary>
    /// A SelsaRix message box that lists links under its text: documents in the browser, the log
    /// file, or ids a caller picks from. A row whose target is null or empty is a plain line (a
    /// header such as "Catalogs:"). A click raises OnLinkClicked(text, target); with no handler the
    /// target is opened (a URL in the browser, a file with its program). With displayOption the box
    /// also shows the "create missing properties" choice, read back from AllowPropertyCreation.
    /// </summary>
    public class MessageBoxHyperLinkForm : Form
    {
        private const string DefaultTitle = "[SelsaRix]";

        private readonly bool closeOnLinkClick;
        private readonly PictureBox iconBox;
        private readonly Label mainLabel;
        private readonly FlowLayoutPanel linkPanel;
        private readonly CheckBox propertyCreationBox;
        private readonly Button okButton;

        /// <summary>
        /// Raised with the clicked row's text and target.
        /// </summary>
        public event Action<string, string> OnLinkClicked;

        /// <param name="icon">The icon beside the text.</param>
        /// <param name="displayOption">Show the "create missing properties" choice.</param>
        /// <param name="closeOnLinkClick">Close the box after a link is clicked.</param>
        /// <param name="enableButton">Whether the OK button can be pressed.</param>
        public MessageBoxHyperLinkForm(EMessageBoxIcon icon, bool displayOption = false, bool closeOnLinkClick = true, bool enableButton = true)
        {
            this.closeOnLinkClick = closeOnLinkClick;

            Text = DefaultTitle;
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Dock = DockStyle.Fill };
            iconBox = new PictureBox { Image = GetIcon(icon).ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 0) };
            mainLabel = new Label { AutoSize = true, MaximumSize = new Size(420, 0) };
            linkPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            propertyCreationBox = new CheckBox { Text = "Create properties that do not exist", AutoSize = true, Visible = displayOption };
            okButton = new Button { Text = "Ok", DialogResult = DialogResult.OK, Enabled = enableButton, Anchor = AnchorStyles.Right };

            layout.Controls.Add(iconBox, 0, 0);
            layout.SetRowSpan(iconBox, 3);
            layout.Controls.Add(mainLabel, 1, 0);
            layout.Controls.Add(linkPanel, 1, 1);
            layout.Controls.Add(propertyCreationBox, 1, 2);
            layout.Controls.Add(okButton, 1, 3);
            Controls.Add(layout);
            AcceptButton = okButton;
        }

        /// <summary>
        /// The window title; null gives the default title.
        /// </summary>
        public string WindowTitle
        {
            get { return Text; }
            set { Text = value ?? DefaultTitle; }
        }

        public string MainLabelText
        {
            get { return mainLabel.Text; }
            set { mainLabel.Text = value; }
        }

        public string OkBtnText
        {
            get { return okButton.Text; }
            set { okButton.Text = value; }
        }

        public bool AllowPropertyCreation => propertyCreationBox.Checked;

        /// <summary>
        /// Adds a row per (text, target) pair.
        /// </summary>
        public void LinkFactory(List<Tuple<string, string>> links)
        {
            if (links == null) return;
            foreach (var link in links)
            {
                linkPanel.Controls.Add(CreateRow(null, link.Item1, link.Item2));
            }
        }

        /// <summary>
        /// Adds a row per (text, target, label) triple; the label stands before the link.
        /// </summary>
        public void LinkFactory(List<Tuple<string, string, string>> links)
        {
            if (links == null) return;
            foreach (var link in links)
            {
                linkPanel.Controls.Add(CreateRow(link.Item3, link.Item1, link.Item2));
            }
        }

        private Control CreateRow(string label, string text, string target)
        {
            Control content;
            if (string.IsNullOrEmpty(target))
            {
                content = new Label { Text = text, AutoSize = true, Margin = new Padding(0, 3, 0, 3) };
            }
            else
            {
                var linkLabel = new LinkLabel { Text = text, AutoSize = true, Margin = new Padding(0, 3, 0, 3) };
                linkLabel.LinkClicked += (s, e) => ClickLink(text, target);
                content = linkLabel;
            }

            if (string.IsNullOrEmpty(label))
            {
                return content;
            }

            var row = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            row.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(0, 3, 0, 3) });
            row.Controls.Add(content);
            return row;
        }

        private void ClickLink(string text, string target)
        {
            if (OnLinkClicked != null)
            {
                OnLinkClicked(text, target);
            }
            else
            {
                Open(target);
            }

            if (closeOnLinkClick && !IsDisposed)
            {
                Close();
            }
        }

        /// <summary>
        /// Opens a URL or a file with the program the system gives it.
        /// </summary>
        internal static void Open(string target)
        {
            try
            {
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
            }
            catch (Exception)
            {
                // Nothing to open it with: the box stays as it is.
            }
        }

        internal static Icon GetIcon(EMessageBoxIcon icon)
        {
            switch (icon)
            {
                case EMessageBoxIcon.Error:
                    return SystemIcons.Error;
                case EMessageBoxIcon.Question:
                    return SystemIcons.Question;
                case EMessageBoxIcon.Exclamation:
                    return SystemIcons.Exclamation;
                case EMessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
