// Stand-in for DevExpress.XtraEditors' combo box and grid look-up editor settings (see the README's
// stand-ins): a combo box is a button editor over a list of items, its selected item its value; a grid
// look-up is a look-up whose rows a grid view shows.
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>The text an editor shows for a value, which the handler may change.</summary>
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private int updating;

        public override string EditorTypeName => "ComboBoxEdit";

        public List<object> Items { get; } = new List<object>();

        public TextEditStyles TextEditStyle { get; set; }

        public void BeginUpdate() => updating++;

        public void EndUpdate()
        {
            if (--updating == 0) OnPropertiesChanged();
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit
    {
        public override string EditorTypeName => "GridLookUpEdit";

        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }

        public event CustomDisplayTextEventHandler CustomDisplayText;

    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A button editor whose value is one of its items.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public override string EditorTypeName => "ComboBoxEdit";

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public object SelectedItem
        {
            get => Properties.Items.Contains(EditValue) ? EditValue : null;
            set => EditValue = value;
        }
    }
}
