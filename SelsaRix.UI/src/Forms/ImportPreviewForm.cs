/*
 * Lists each setting of previewInfo as a row of name and value, with values turned into text. The
 * constructor lays out the controls and fills the list once. Each press of Settings runs the
 * caller's action and then rebuilds the list, so changes made there show up before the user
 * accepts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaRix.UI.Previews;

namespace SelsaRix.UI
{
    /// <summary>
    /// Shows the settings a BOM or catalog export will use before it starts. The accept button
    /// (its text given by the caller) closes with DialogResult.OK; Settings opens the caller's
    /// settings dialog and then shows the preview again, read anew from the preview info.
    /// </summary>
    public class ImportPreviewForm : Form
    {
        /// <summary>
        /// Kept so FillSettings can read the settings again after the Settings button is used.
        /// </summary>
        private readonly IPreviewInfo previewInfo;
        private readonly ListView settingsList;

        public ImportPreviewForm(IPreviewInfo previewInfo, Action onShowSettings, string acceptText, string message)
        {
            this.previewInfo = previewInfo;

            Text = $"[SelsaRix] - {previewInfo.GetCadToolName()} {previewInfo.GetCadToolVersion()}";
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(480, 360);

            var hasMessage = !string.IsNullOrEmpty(message);
            // The list's top edge: 12 without a message; a message label takes 36 pixels plus a
            // 6-pixel gap, giving 54.
            var top = 12;
            if (hasMessage)
            {
                Controls.Add(new Label { Location = new Point(12, top), Size = new Size(456, 36), Text = message });
                top += 42;
            }

            // Its height, 360 - top - 52, always ends the list at y 308, above the buttons at 323;
            // for example, top 54 gives a height of 254.
            settingsList = new ListView
            {
                Location = new Point(12, top),
                Size = new Size(456, 360 - top - 52),
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable
            };
            settingsList.Columns.Add("Setting", 200);
            settingsList.Columns.Add("Value", 250);
            Controls.Add(settingsList);

            var settingsButton = new Button { Text = "Settings...", Location = new Point(12, 323), Size = new Size(90, 25) };
            settingsButton.Click += (s, e) =>
            {
                // A null action only refills the list.
                onShowSettings?.Invoke();
                // Runs after the action returns, so the rows show the settings as they now stand.
                FillSettings();
            };
            var acceptButton = new Button { Text = acceptText, Location = new Point(282, 323), Size = new Size(100, 25), DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Location = new Point(388, 323), Size = new Size(80, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(settingsButton);
            Controls.Add(acceptButton);
            Controls.Add(cancelButton);
            AcceptButton = acceptButton;
            CancelButton = cancelButton;

            FillSettings();
        }

        private void FillSettings()
        {
            // Cleared first so that a refill replaces the rows instead of adding duplicates.
            settingsList.Items.Clear();
            foreach (var setting in previewInfo.GetPreviewAsDictionary())
            {
                // A bool shows as Yes or No. Any other value goes through Convert.ToString, which
                // turns null into an empty string.
                var value = setting.Value is bool flag ? (flag ? "Yes" : "No") : Convert.ToString(setting.Value);
                settingsList.Items.Add(new ListViewItem(new[] { setting.Key, value }));
            }
        }
    }
}
