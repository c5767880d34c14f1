/*
 * Init shows the passives in list order, one grid row each, and keeps the list. When the form
 * closes with an OK result, ApplyRows writes each row back into the passive at the same index.
 * Rows and passives match only by position, so the grid does not let the user add or delete rows.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PDNA.DataModel;

namespace PDNAnalyzer.Implementation.Editors
{
    /// <summary>
    /// The editor of a network's passives (no file of this part held it; written from its caller,
    /// the simulator view model): one row a passive, its component, whether it takes part and its
    /// resistance; OK writes the rows back into the passives, Cancel leaves them as they were.
    /// </summary>
    public class PassivesEditorDialog : Form
    {
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Starts empty, so closing with OK before Init writes nothing.
        /// </summary>
        private IList<PassiveModel> passives = new List<PassiveModel>();

        public PassivesEditorDialog()
        {
            Text = "Passives";
            Width = 480;
            Height = 360;

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Component", HeaderText = "Component", ReadOnly = true });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Enable", HeaderText = "Enable" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Resistance", HeaderText = "Resistance (Ohm)", ValueType = typeof(double) });

            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.Add(grid);
            Controls.Add(buttons);
            FormClosing += (s, e) =>
            {
                // Only an OK result writes back. Cancel or any other result leaves the passives
                // untouched.
                if (DialogResult == DialogResult.OK)
                    ApplyRows();
            };
        }

        public void Init(IList<PassiveModel> passiveModels)
        {
            // A null list becomes an empty one, which leaves the grid with no rows.
            passives = passiveModels ?? new List<PassiveModel>();
            grid.Rows.Clear();
            foreach (PassiveModel passive in passives)
            {
                // A passive with no component shows an empty designator.
                grid.Rows.Add(passive.PwrComponent?.Designator ?? "", passive.Enable, passive.Resistance);
            }
        }

        private void ApplyRows()
        {
            // Both bounds stop the loop at the shorter of the two counts.
            for (int i = 0; i < passives.Count && i < grid.Rows.Count; i++)
            {
                // An unchecked or empty cell reads as false and disables the passive.
                passives[i].Enable = grid.Rows[i].Cells["Enable"].Value is bool enable && enable;
                // Only a double value is written, so an empty resistance cell keeps the passive's
                // old resistance.
                if (grid.Rows[i].Cells["Resistance"].Value is double resistance)
                    passives[i].Resistance = resistance;
            }
        }
    }
}
