// Stand-in for DevExpress.XtraEditors.Registrator, .ViewInfo and .Drawing of the DevExpress WinForms
// suite (see the README's stand-ins): editors registered by name with their repository item, view info
// and painter kinds; an editor makes its settings from its name's registration.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Names the static method that registers a custom editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            Image = image;
        }

        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
    }

    /// <summary>Registrations by name; a second registration of a name replaces the first.</summary>
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name]
        {
            get
            {
                foreach (var info in this)
                    if (info.Name == name) return info;
                return null;
            }
        }

        protected override void InsertItem(int index, EditorClassInfo item)
        {
            var old = this[item.Name];
            if (old != null)
            {
                SetItem(IndexOf(old), item);
                return;
            }
            base.InsertItem(index, item);
        }
    }

    public class EditorRegistrationInfo
    {
        public EditorRegistrationInfo()
        {
            Editors = new EditorClassInfoCollection
            {
                new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true, null),
                new EditorClassInfo("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(TextEditViewInfo), new TextEditPainter(), true, null),
                new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null),
                new EditorClassInfo("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), typeof(LookUpEditViewInfo), new ButtonEditPainter(), true, null),
                new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null),
                new EditorClassInfo("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(BaseEditViewInfo), new BaseEditPainter(), true, null),
                new EditorClassInfo("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), typeof(BaseEditViewInfo), new BaseEditPainter(), true, null),
                new EditorClassInfo("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), typeof(BaseEditViewInfo), new BaseEditPainter(), true, null),
            };
        }

        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get; }

        /// <summary>The settings of an editor of that name; an unregistered name is an error.</summary>
        public RepositoryItem CreateRepositoryItem(string editorName)
        {
            var info = Editors[editorName] ?? throw new ArgumentException("No editor is registered under the name '" + editorName + "'.");
            return (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>How an editor is laid out and coloured; the null-value prompt takes a grey text by default.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item) { Item = item; }

        public RepositoryItem Item { get; }

        public BaseEdit OwnerEdit => Item.OwnerEdit;

        protected virtual Color NullValuePromptForeColor => SystemColors.GrayText;
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class LookUpEditViewInfo : ButtonEditViewInfo
    {
        public LookUpEditViewInfo(RepositoryItem item) : base(item) { }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Paints an editor; the editors here are drawn by the WinForms controls they hold.</summary>
    public class BaseEditPainter { }

    public class TextEditPainter : BaseEditPainter { }

    public class ButtonEditPainter : TextEditPainter { }
}
