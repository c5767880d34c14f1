// Stand-in for DevExpress.XtraEditors.Controls of the DevExpress WinForms suite (see the README's
// stand-ins): border styles, editor buttons and their events.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Editor enums, buttons and the button collection imitate DevExpress; a button reports only
    /// IsLeft and Image changes, which its collection forwards as CollectionChanged.
    /// </summary>
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum ButtonPredefines { Ellipsis, Delete, OK, Plus, Minus, Redo, Undo, Down, Up, Left, Right, SpinUp, SpinDown, SpinLeft, SpinRight, Combo, Close, Glyph, DropDown, Separator, Search, Clear }

    public enum ProgressViewStyle { Broken, Solid }

    /// <summary>A button of a button edit; a change of its place or look is reported to the edit.</summary>
    public class EditorButton
    {
        private bool isLeft;
        private Image image;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = Visible = true;
            Width = -1;
            Caption = "";
        }

        /// <summary>
        /// appearance, superTip and enableImageTransparency are ignored in this stub, whereas
        /// DevExpress keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            this.isLeft = isLeft;
            ImageLocation = imageLocation;
            this.image = image;
            Shortcut = shortcut;
            ToolTip = toolTip;
            Tag = tag;
        }

        internal event EventHandler Changed;

        /// <summary>
        /// Setting Kind, Caption, Width, Enabled or Visible raises no Changed here, so the edit is
        /// not told, unlike DevExpress.
        /// </summary>
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public bool IsLeft { get => isLeft; set { isLeft = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Image Image { get => image; set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler CollectionChanged;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var b in buttons) Add(b);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= OnChanged;
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (var b in this) b.Changed -= OnChanged;
            base.ClearItems();
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e) => CollectionChanged?.Invoke(this, e);
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
}
