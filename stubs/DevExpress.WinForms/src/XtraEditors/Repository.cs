// Stand-in for DevExpress.XtraEditors.Repository of the DevExpress WinForms suite (see the README's
// stand-ins): an editor's settings (its repository item), which the editor applies to the WinForms
// control it is built on.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// What an editor shows and allows. Every change is reported to the owning editor
    /// (<see cref="PropertiesChanged"/>), which updates its control, unless inside BeginInit/EndInit.
    /// </summary>
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>
        /// Repository items hold editor settings and report changes to the owning editor through
        /// PropertiesChanged, held back between BeginInit and EndInit; the look-up item finds
        /// display text by reading its data source rows through TypeDescriptor.
        /// </summary>
        private bool readOnly, autoHeight = true, allowFocused = true;
        private BorderStyles borderStyle;
        private int initCount;

        public RepositoryItem()
        {
            Appearance = NewAppearance();
            AppearanceFocused = NewAppearance();
            AppearanceDisabled = NewAppearance();
            AppearanceReadOnly = NewAppearance();
            LookAndFeel = new UserLookAndFeel(this);
        }

        internal event EventHandler PropertiesChanged;

        public virtual string EditorTypeName => "";
        public BaseEdit OwnerEdit { get; internal set; }
        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceFocused { get; }
        public AppearanceObject AppearanceDisabled { get; }
        public AppearanceObject AppearanceReadOnly { get; }
        public UserLookAndFeel LookAndFeel { get; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get => autoHeight; set { autoHeight = value; OnPropertiesChanged(); } }
        public bool AllowFocused { get => allowFocused; set { allowFocused = value; OnPropertiesChanged(); } }
        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
        public bool IsLoading => initCount > 0;

        /// <summary>The view info this item's editor is laid out with (the registered kind).</summary>
        public virtual BaseEditViewInfo CreateViewInfo()
        {
            var info = Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info?.ViewInfoType != null
                ? (BaseEditViewInfo)Activator.CreateInstance(info.ViewInfoType, this)
                : new BaseEditViewInfo(this);
        }

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnPropertiesChanged();
        }

        protected internal void OnPropertiesChanged()
        {
            if (!IsLoading)
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        private AppearanceObject NewAppearance()
        {
            var a = new AppearanceObject();
            a.Changed += (s, e) => OnPropertiesChanged();
            return a;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private string nullValuePrompt;
        public override string EditorTypeName => "TextEdit";
        public string NullValuePrompt { get => nullValuePrompt; set { nullValuePrompt = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Unlike DevExpress, setting this raises no PropertiesChanged in this stub, so the editor
        /// is not updated.
        /// </summary>
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Both;
        public override string EditorTypeName => "MemoEdit";
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName => "ButtonEdit";
        public EditorButtonCollection Buttons { get; }
        public event ButtonPressedEventHandler ButtonClick;

        protected internal virtual void RaiseButtonClick(ButtonPressedEventArgs e) => ButtonClick?.Invoke(OwnerEdit, e);
    }

    /// <summary>A look-up's list: rows of <see cref="DataSource"/>, shown by one member, valued by another.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "LookUpEdit";
        /// <summary>
        /// DataSource, DisplayMember and ValueMember raise no PropertiesChanged in this stub,
        /// unlike DevExpress, where changing them refreshes the editor.
        /// </summary>
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public int DropDownRows { get; set; } = 7;
        public bool UseDropDownRowsAsMaxCount { get; set; }

        internal System.Collections.IList Rows =>
            DataSource as System.Collections.IList ?? (DataSource as IListSource)?.GetList() ?? new object[0];

        internal static object Member(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            return TypeDescriptor.GetProperties(row)[member]?.GetValue(row);
        }

        /// <summary>The display text of the row whose value is <paramref name="editValue"/>; empty when none is.</summary>
        public string GetDisplayText(object editValue)
        {
            foreach (var row in Rows)
                if (Equals(Member(row, ValueMember), editValue))
                    return Convert.ToString(Member(row, DisplayMember));
            return "";
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName => "CheckEdit";
        /// <summary>
        /// Caption raises no PropertiesChanged in this stub, unlike DevExpress, which updates the
        /// check edit's text.
        /// </summary>
        public string Caption { get; set; } = "";
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName => "RadioGroup";
        public RadioGroupItemCollection Items { get; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100;
        public override string EditorTypeName => "ProgressBarControl";
        public int Minimum { get => minimum; set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => maximum; set { maximum = value; OnPropertiesChanged(); } }
        /// <summary>
        /// StartColor, EndColor and ProgressViewStyle raise no PropertiesChanged here, unlike
        /// DevExpress, which repaints the bar.
        /// </summary>
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    /// <summary>The repository items a grid or tree list hands to its in-place editors.</summary>
    public partial class RepositoryItemCollection : Collection<RepositoryItem> { }
}
