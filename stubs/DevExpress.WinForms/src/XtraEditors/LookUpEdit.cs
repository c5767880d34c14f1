// Stand-in for DevExpress.XtraEditors.LookUpEdit and its popup (DevExpress.XtraEditors.Popup) of the
// DevExpress WinForms suite (see the README's stand-ins): a button edit whose drop-down button opens a
// borderless form listing the data source's rows; the chosen row's value becomes the edit value.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ButtonEdit
    {
        public override string EditorTypeName => "LookUpEdit";

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        /// <summary>The open popup, else null.</summary>
        public PopupBaseForm PopupForm { get; private set; }

        protected override string GetDisplayText() => Properties.GetDisplayText(EditValue);

        /// <summary>The box shows the chosen row's text: typing changes no value.</summary>
        protected override void OnBoxTextChanged(string text) { }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.DropDown)
                ShowPopup();
            base.OnClickButton(button);
        }

        /// <summary>Opens the popup under the edit, sized and placed by the Calc methods.</summary>
        public void ShowPopup()
        {
            ClosePopup();
            PopupForm = CreatePopupForm();
            var size = CalcPopupFormSize();
            PopupForm.Bounds = CalcPopupFormBounds(size);
            PopupForm.Show(FindForm());
        }

        public void ClosePopup()
        {
            PopupForm?.Close();
            PopupForm = null;
        }

        protected virtual PopupBaseForm CreatePopupForm() => new PopupLookUpEditForm(this);

        /// <summary>
        /// As wide as the edit (at least the popup's minimum), as high as its rows (the drop-down row
        /// count, or fewer rows when that count is a maximum) and its size bar.
        /// </summary>
        protected virtual Size CalcPopupFormSize()
        {
            var form = PopupForm;
            int rows = Properties.UseDropDownRowsAsMaxCount ? Math.Min(Properties.Rows.Count, Properties.DropDownRows) : Properties.DropDownRows;
            var min = form?.MinFormSize ?? Size.Empty;
            int height = Math.Max(1, rows) * (Font.Height + 2) + (form?.SizeBarHeight ?? 0);
            return new Size(Math.Max(Width, min.Width), Math.Max(height, min.Height));
        }

        /// <summary>Just under the edit, at its left edge, in screen coordinates.</summary>
        protected virtual Rectangle CalcPopupFormBounds(Size size) => new Rectangle(PointToScreen(new Point(0, Height)), size);

        /// <summary>Chooses a row of the popup: its value becomes the edit value.</summary>
        internal void ClosePopup(object row)
        {
            EditValue = RepositoryItemLookUpEdit.Member(row, Properties.ValueMember);
            ClosePopup();
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public enum BlobCloseButtonStyle { None, Caption, Glyph }

    /// <summary>A drop-down form of an edit: borderless, with a size bar at its foot.</summary>
    public class PopupBaseForm : Form
    {
        private PopupBaseFormViewInfo viewInfo;
        private readonly Panel sizeBar = new Panel { Dock = DockStyle.Bottom, Height = 0 };

        public PopupBaseForm(BaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Controls.Add(sizeBar);
        }

        public BaseEdit OwnerEdit { get; }

        public BlobCloseButtonStyle CloseButtonStyle { get; set; } = BlobCloseButtonStyle.Glyph;

        public PopupBaseFormViewInfo ViewInfo => viewInfo ??= CreateViewInfo();

        protected virtual Size DefaultMinFormSize => new Size(100, 50);

        internal Size MinFormSize => DefaultMinFormSize;

        internal int SizeBarHeight => ViewInfo.SizeBarHeight;

        protected virtual PopupBaseFormViewInfo CreateViewInfo() => new PopupBaseFormViewInfo(this);

        protected override void OnLoad(EventArgs e)
        {
            sizeBar.Height = SizeBarHeight;
            MinimumSize = MinFormSize;
            base.OnLoad(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }
    }

    /// <summary>The layout of a popup form: the height of its size bar, from the grip's size.</summary>
    public class PopupBaseFormViewInfo
    {
        public PopupBaseFormViewInfo(PopupBaseForm form) { Form = form; }

        public PopupBaseForm Form { get; }

        public static Size GripSize => SystemInformation.VerticalScrollBarArrowHeight > 0
            ? new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight) : new Size(16, 16);

        public int SizeBarHeight => CalcSizeBarHeight(GripSize);

        protected virtual int CalcSizeBarHeight(Size gripSize) => gripSize.Height + 2;
    }

    /// <summary>A look-up's popup: the rows of its data source in a list; a click chooses one.</summary>
    public class PopupLookUpEditForm : PopupBaseForm
    {
        public PopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit)
        {
            var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };
            var item = ownerEdit.Properties;
            foreach (var row in item.Rows)
                list.Items.Add(new Row(row, Convert.ToString(Repository.RepositoryItemLookUpEdit.Member(row, item.DisplayMember))));
            list.Click += (s, e) => { if (list.SelectedItem is Row r) ownerEdit.ClosePopup(r.Value); };
            Controls.Add(list);
            list.BringToFront();
        }

        public new LookUpEdit OwnerEdit => (LookUpEdit)base.OwnerEdit;

        private sealed class Row
        {
            public Row(object value, string text) { Value = value; Text = text; }
            public object Value { get; }
            public string Text { get; }
            public override string ToString() => Text;
        }
    }

    public class PopupLookUpEditFormViewInfo : PopupBaseFormViewInfo
    {
        public PopupLookUpEditFormViewInfo(PopupLookUpEditForm form) : base(form) { }
    }
}
