/*
 * Lookup editor whose drop-down is exactly as wide as the editor, opens 2 pixels lower, and has no
 * close button or sizing bar. RepositoryItemCustomLookUpEdit registers the editor name with
 * EditorRegistrationInfo so the editor can be built from its repository item. CustomLookUpEdit
 * then creates MyLookUpEditPopupForm, whose MyPopupLookUpEditFormViewInfo reports a zero-height
 * size bar.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;


namespace Melnotro.Controls.ComboBox
{
    [UserRepositoryItem("RegisterCustomLookUpEdit")]
    public class RepositoryItemCustomLookUpEdit : RepositoryItemLookUpEdit
    {
        public const string CustomEditName = "CustomLookUpEdit";
        /// <summary>
        /// Both this static constructor and CustomLookUpEdit's call RegisterMyLookUpEdit, so
        /// registration happens whichever type is touched first.
        /// </summary>
        static RepositoryItemCustomLookUpEdit() { RegisterMyLookUpEdit(); }
        public RepositoryItemCustomLookUpEdit()
        {
            // Treats DropDownRows as an upper bound on the rows shown rather than a fixed count.
            UseDropDownRowsAsMaxCount = true;
        }
        public override string EditorTypeName { get { return CustomEditName; } }

        public static void RegisterMyLookUpEdit()
        {
            Image img = null;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(CustomLookUpEdit),
                typeof(RepositoryItemCustomLookUpEdit), typeof(DevExpress.XtraEditors.ViewInfo.LookUpEditViewInfo),
                new ButtonEditPainter(), true, img));
        }
    }

    [System.ComponentModel.ToolboxItem(true)]
    public class CustomLookUpEdit : DevExpress.XtraEditors.LookUpEdit
    {
        static CustomLookUpEdit() { RepositoryItemCustomLookUpEdit.RegisterMyLookUpEdit(); }
        public CustomLookUpEdit() { }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomLookUpEdit Properties { get { return base.Properties as RepositoryItemCustomLookUpEdit; } }
        /// <summary>
        /// Returns the same string as CustomEditName; the two must stay in step for the
        /// registration to match.
        /// </summary>
        public override string EditorTypeName { get { return "CustomLookUpEdit"; } }
        protected override Size CalcPopupFormSize()
        {
            // Keeps the base height but forces the width to the editor's own Width; for example, a
            // 148-pixel editor gets a 148-pixel popup.
            var size = base.CalcPopupFormSize();
            return new Size(Width, size.Height);
        }

        protected override Rectangle CalcPopupFormBounds(Size size)
        {
            Rectangle rect = base.CalcPopupFormBounds(size);
            // Shifts the popup 2 pixels down from the base position and keeps its size.
            return new Rectangle(rect.X, rect.Y + 2, rect.Width, rect.Height);
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new MyLookUpEditPopupForm(this);
        }
    }


    public class MyLookUpEditPopupForm : PopupLookUpEditForm
    {
        public MyLookUpEditPopupForm(CustomLookUpEdit ownerEdit) : base(ownerEdit)
        {
            CloseButtonStyle = BlobCloseButtonStyle.None; 
        }
        /// <summary>
        /// Allows the popup to shrink down to 10x10 pixels.
        /// </summary>
        protected override Size DefaultMinFormSize { get { return new Size(10, 10); } }
        protected override PopupBaseFormViewInfo CreateViewInfo() { return new MyPopupLookUpEditFormViewInfo(this); }
    }

    public class MyPopupLookUpEditFormViewInfo : PopupLookUpEditFormViewInfo
    {
        public MyPopupLookUpEditFormViewInfo(PopupLookUpEditForm form) : base(form) { }
        /// <summary>
        /// A zero height removes the size bar, in line with the close button being turned off in
        /// the form.
        /// </summary>
        protected override int CalcSizeBarHeight(Size gripSize)
        {
            return 0;
        }
    }
}
