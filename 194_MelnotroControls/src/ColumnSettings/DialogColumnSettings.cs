using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melnotro.Controls.ColumnSettings
{
    /// <summary>
    /// The column settings dialog: the columns in their visible order (hidden ones after), each
    /// checked when visible; they can be checked and moved up and down.
    /// </summary>
    public class DialogColumnSettings : Form
    {
        private readonly CheckedListBox columnsList;

        public DialogColumnSettings()
        {
            Text = "Column Settings";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(300, 400);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            columnsList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancel = new System.Windows.Forms.Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new System.Windows.Forms.Button { Text = "OK", DialogResult = DialogResult.OK };
            var down = new System.Windows.Forms.Button { Text = "Down" };
            var up = new System.Windows.Forms.Button { Text = "Up" };
            up.Click += (s, e) => MoveSelected(-1);
            down.Click += (s, e) => MoveSelected(1);
            buttons.Controls.AddRange(new Control[] { cancel, ok, down, up });
            Controls.Add(columnsList);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Lists the columns: the visible ones by their visible index, then the hidden ones.</summary>
        public void Set_State(IList<ColumnPresenter> columns)
        {
            columnsList.Items.Clear();
            var ordered = new List<ColumnPresenter>(columns);
            ordered.Sort((a, b) => a.Visible != b.Visible ? (a.Visible ? -1 : 1) : a.Visible ? a.VisibleIndex.CompareTo(b.VisibleIndex) : 0);
            foreach (var column in ordered)
                columnsList.Items.Add(new Item(column), column.Visible);
        }

        /// <summary>Writes the choices back: checked columns visible, numbered in list order; the others hidden (-1).</summary>
        public void Get_State(IList<ColumnPresenter> columns)
        {
            int visibleIndex = 0;
            for (int i = 0; i < columnsList.Items.Count; i++)
            {
                var column = ((Item)columnsList.Items[i]).Column;
                column.Visible = columnsList.GetItemChecked(i);
                column.VisibleIndex = column.Visible ? visibleIndex++ : -1;
            }
        }

        private void MoveSelected(int step)
        {
            int index = columnsList.SelectedIndex;
            int target = index + step;
            if (index < 0 || target < 0 || target >= columnsList.Items.Count)
                return;
            var item = columnsList.Items[index];
            bool isChecked = columnsList.GetItemChecked(index);
            columnsList.Items.RemoveAt(index);
            columnsList.Items.Insert(target, item);
            columnsList.SetItemChecked(target, isChecked);
            columnsList.SelectedIndex = target;
        }

        private sealed class Item
        {
            public Item(ColumnPresenter column)
            {
                Column = column;
            }

            public ColumnPresenter Column { get; private set; }

            public override string ToString()
            {
                return Column.Caption;
            }
        }
    }
}
