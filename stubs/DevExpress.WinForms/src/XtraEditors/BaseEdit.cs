// Stand-in for the editors of DevExpress.XtraEditors (see the README's stand-ins): each editor is a
// control holding the System.Windows.Forms control it stands for (TextEdit a TextBox, CheckEdit a
// CheckBox, ProgressBarControl a ProgressBar ...) and applies its repository item to it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: its settings (<see cref="Properties"/>, made by the registration of its
    /// <see cref="EditorTypeName"/>), its value, and the WinForms control it shows the value in.
    /// </summary>
    public abstract class BaseEdit : Control, ISupportLookAndFeel
    {
        private RepositoryItem properties;
        private object editValue;
        private Control inner;

        public event EventHandler EditValueChanged;

        public virtual string EditorTypeName => "";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName);
                    properties.OwnerEdit = this;
                    properties.PropertiesChanged += (s, e) => ApplyProperties();
                    ApplyProperties();
                }
                return properties;
            }
        }

        public BaseEditViewInfo ViewInfo => Properties.CreateViewInfo();

        public UserLookAndFeel LookAndFeel => Properties.LookAndFeel;

        public bool IgnoreChildren => true;

        public BorderStyles BorderStyle { get => Properties.BorderStyle; set => Properties.BorderStyle = value; }

        public virtual bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }

        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                OnEditValueChanged();
            }
        }

        /// <summary>The WinForms control the value is shown in.</summary>
        protected Control InnerControl
        {
            get
            {
                if (inner == null)
                {
                    inner = CreateInnerControl();
                    inner.Dock = DockStyle.Fill;
                    Controls.Add(inner);
                }
                return inner;
            }
        }

        protected abstract Control CreateInnerControl();

        protected virtual void OnEditValueChanged()
        {
            UpdateInner();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the value in the inner control.</summary>
        protected virtual void UpdateInner() { }

        /// <summary>
        /// Applies the settings: the appearance of the state the editor is in (disabled, read-only or
        /// the plain one), the border, focusability.
        /// </summary>
        protected virtual void ApplyProperties()
        {
            var c = InnerControl;
            var p = Properties;
            // The appearances are applied to a stock WinForms control rather than painted by a
            // skin, so DevExpress options such as gradients or text alignment have no effect here.
            var appearance = !Enabled && p.AppearanceDisabled.Options.UseBackColor ? p.AppearanceDisabled
                : p.ReadOnly && p.AppearanceReadOnly.Options.UseBackColor ? p.AppearanceReadOnly : p.Appearance;
            c.BackColor = appearance.Options.UseBackColor ? appearance.BackColor : p.Appearance.Options.UseBackColor ? p.Appearance.BackColor : SystemColors.Window;
            var fore = appearance.Options.UseForeColor ? appearance : p.Appearance;
            c.ForeColor = fore.Options.UseForeColor ? fore.ForeColor : SystemColors.WindowText;
            if (p.Appearance.Options.UseFont && p.Appearance.Font != null) c.Font = p.Appearance.Font;
            c.TabStop = p.AllowFocused;
            UpdateInner();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyProperties();
        }

        protected static System.Windows.Forms.BorderStyle ToBorderStyle(BorderStyles style) =>
            style == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
            : style == BorderStyles.Simple || style == BorderStyles.Flat || style == BorderStyles.UltraFlat ? System.Windows.Forms.BorderStyle.FixedSingle
            : System.Windows.Forms.BorderStyle.Fixed3D;
    }

    /// <summary>A text editor on a TextBox; its value is its text.</summary>
    public class TextEdit : BaseEdit
    {
        public override string EditorTypeName => "TextEdit";

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        protected TextBox TextBox => (TextBox)InnerControl;

        protected override Control CreateInnerControl()
        {
            var box = new TextBox();
            box.TextChanged += (s, e) => OnBoxTextChanged(box.Text);
            box.KeyDown += (s, e) => OnKeyDown(e);
            return box;
        }

        public override string Text { get => TextBox.Text; set => EditValue = value; }

        /// <summary>Text typed into the box becomes the value.</summary>
        protected virtual void OnBoxTextChanged(string text)
        {
            if (!Equals(EditValue, text)) EditValue = text;
        }

        protected override void UpdateInner()
        {
            var text = Convert.ToString(EditValue);
            if (TextBox.Text != text) TextBox.Text = text;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox.ReadOnly = Properties.ReadOnly;
            TextBox.BorderStyle = ToBorderStyle(Properties.BorderStyle);
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public override string EditorTypeName => "MemoEdit";

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override Control CreateInnerControl()
        {
            var box = (TextBox)base.CreateInnerControl();
            box.Multiline = true;
            box.AcceptsReturn = true;
            return box;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox.ScrollBars = Properties.ScrollBars;
        }
    }

    /// <summary>A text editor with buttons beside its box; a button press raises the item's ButtonClick.</summary>
    public partial class ButtonEdit : TextEdit
    {
        private readonly Panel panel = new Panel();
        private readonly TextBox box;

        public ButtonEdit()
        {
            box = (TextBox)base.CreateInnerControl();
            box.Dock = DockStyle.Fill;
            panel.Controls.Add(box);
        }

        public override string EditorTypeName => "ButtonEdit";

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected new TextBox TextBox => box;

        public override string Text { get => box.Text; set => EditValue = value; }

        protected override Control CreateInnerControl() => panel;

        protected override void UpdateInner()
        {
            var text = GetDisplayText();
            if (box.Text != text) box.Text = text;
        }

        protected virtual string GetDisplayText() => Convert.ToString(EditValue);

        protected override void ApplyProperties()
        {
            var p = Properties;
            panel.BackColor = SystemColors.Window;
            box.ReadOnly = p.ReadOnly;
            box.BorderStyle = ToBorderStyle(p.BorderStyle);
            // Unlike the base editor, a disabled ButtonEdit here ignores AppearanceDisabled and
            // AllowFocused, whereas DevExpress applies the disabled appearance to every editor.
            box.BackColor = (p.ReadOnly && p.AppearanceReadOnly.Options.UseBackColor ? p.AppearanceReadOnly : p.Appearance).Options.UseBackColor
                ? (p.ReadOnly && p.AppearanceReadOnly.Options.UseBackColor ? p.AppearanceReadOnly : p.Appearance).BackColor : SystemColors.Window;
            box.ForeColor = p.Appearance.Options.UseForeColor ? p.Appearance.ForeColor : SystemColors.WindowText;
            if (p.Appearance.Options.UseFont && p.Appearance.Font != null) box.Font = p.Appearance.Font;
            for (int i = panel.Controls.Count - 1; i >= 0; i--)
                if (panel.Controls[i] != box) panel.Controls[i].Dispose();
            foreach (var editorButton in p.Buttons)
            {
                if (!editorButton.Visible) continue;
                var button = new System.Windows.Forms.Button
                {
                    Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Width = editorButton.Width > 0 ? editorButton.Width : 20,
                    Enabled = editorButton.Enabled,
                    Image = editorButton.Image,
                    Text = editorButton.Image == null ? (editorButton.Kind == ButtonPredefines.DropDown ? "v" : editorButton.Kind == ButtonPredefines.Ellipsis ? "..." : editorButton.Caption) : "",
                    TabStop = false,
                    FlatStyle = FlatStyle.Flat,
                    Tag = editorButton,
                };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (s, e) => PerformClick(editorButton);
                panel.Controls.Add(button);
            }
            UpdateInner();
        }

        /// <summary>Presses a button: raises ButtonClick with it.</summary>
        public void PerformClick(EditorButton button) => OnClickButton(button);

        protected virtual void OnClickButton(EditorButton button) => Properties.RaiseButtonClick(new ButtonPressedEventArgs(button));
    }

    /// <summary>A check box editor; its value is whether it is checked.</summary>
    public partial class CheckEdit : BaseEdit
    {
        public override string EditorTypeName => "CheckEdit";

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        private CheckBox CheckBox => (CheckBox)InnerControl;

        public bool Checked { get => EditValue is bool b && b; set => EditValue = value; }

        public event EventHandler CheckedChanged { add => EditValueChanged += value; remove => EditValueChanged -= value; }

        protected override Control CreateInnerControl()
        {
            var box = new CheckBox();
            box.CheckedChanged += (s, e) => Checked = box.Checked;
            return box;
        }

        protected override void UpdateInner()
        {
            CheckBox.Checked = Checked;
            CheckBox.Text = Properties.Caption;
            CheckBox.AutoCheck = !Properties.ReadOnly;
        }
    }

    /// <summary>A group of radio buttons, one an item; its value is the checked item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        public override string EditorTypeName => "RadioGroup";

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, EditValue)) return i;
                return -1;
            }
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected override Control CreateInnerControl() => new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown };

        protected override void ApplyProperties()
        {
            var panel = InnerControl;
            panel.Controls.Clear();
            foreach (var item in Properties.Items)
            {
                var radio = new RadioButton { Text = item.Description, Tag = item, AutoSize = true, AutoCheck = !Properties.ReadOnly };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) EditValue = item.Value; };
                panel.Controls.Add(radio);
            }
            base.ApplyProperties();
        }

        protected override void UpdateInner()
        {
            foreach (RadioButton radio in InnerControl.Controls)
                radio.Checked = Equals(((RadioGroupItem)radio.Tag).Value, EditValue);
        }
    }

    /// <summary>A progress bar; its value is the position.</summary>
    public class ProgressBarControl : BaseEdit
    {
        public override string EditorTypeName => "ProgressBarControl";

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public int Position { get => EditValue is int i ? i : Properties.Minimum; set => EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }

        protected override Control CreateInnerControl() => new ProgressBar();

        protected override void UpdateInner()
        {
            var bar = (ProgressBar)InnerControl;
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Properties.Maximum;
            bar.Value = Position;
        }
    }
}
