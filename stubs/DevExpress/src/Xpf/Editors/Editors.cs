// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors {
    public delegate void EditValueChangingEventHandler(object sender, EditValueChangingEventArgs e);

    /// <summary>An editor's value is about to change; setting IsCancel keeps the old one, setting NewValue
    /// puts another value in its place.</summary>
    public class EditValueChangingEventArgs : RoutedEventArgs {
        public EditValueChangingEventArgs(object oldValue, object newValue) {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public object OldValue { get; }
        public object NewValue { get; set; }
        public bool IsCancel { get; set; }
    }

    /// <summary>A spin button was pressed: up or down.</summary>
    public class SpinEventArgs : RoutedEventArgs {
        public SpinEventArgs(bool isSpinUp) {
            IsSpinUp = isSpinUp;
        }
        public bool IsSpinUp { get; }
    }

    /// <summary>
    /// What editors share: an edit value that changes only when no EditValueChanging handler cancels,
    /// and the inner element that does the editing (EditCore).
    /// </summary>
    public abstract class BaseEdit : Control {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceEditValue));
        private FrameworkElement editCore;

        public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
        private bool hasStartValue;
        private object startValue;
        /// <summary>Whether the value differs from the one the editor was given first.</summary>
        public bool IsValueChanged { get { return hasStartValue && !Equals(startValue, EditValue); } }
        /// <summary>True while the editor has the keyboard focus and edits.</summary>
        public bool IsEditorActive { get { return IsKeyboardFocusWithin; } }
        public event EditValueChangingEventHandler EditValueChanging;

        /// <summary>The inner element that edits the value; assigning it calls <see cref="OnEditCoreAssigned"/>.</summary>
        protected FrameworkElement EditCore {
            get { return editCore; }
            set {
                editCore = value;
                OnEditCoreAssigned();
            }
        }
        protected virtual void OnEditCoreAssigned() {
        }

        private static object CoerceEditValue(DependencyObject d, object value) {
            var edit = (BaseEdit)d;
            if (!edit.hasStartValue) { edit.hasStartValue = true; edit.startValue = value; }
            var old = edit.GetValue(EditValueProperty);
            if (Equals(old, value) || edit.EditValueChanging == null) return value;
            var args = new EditValueChangingEventArgs(old, value);
            edit.EditValueChanging(edit, args);
            return args.IsCancel ? old : args.NewValue;
        }
    }

    /// <summary>An editor of text: its text follows the edit value; undo can be turned off by subclasses.</summary>
    public class TextEditBase : BaseEdit {
        public TextEditBase() {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, (s, e) => { }, CanUndo));
        }
        public string Text { get { return EditValue?.ToString() ?? string.Empty; } set { EditValue = value; } }
        /// <summary>Whether Undo can run in the editor.</summary>
        protected virtual void CanUndo(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = true;
        }
    }

    /// <summary>A text editor.</summary>
    public class TextEdit : TextEditBase {
    }

    /// <summary>A text editor with buttons.</summary>
    public class ButtonEdit : TextEdit {
    }

    /// <summary>An editor with a drop-down popup.</summary>
    public class PopupBaseEdit : ButtonEdit {
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(PopupBaseEdit), new FrameworkPropertyMetadata(false));
        public bool IsPopupOpen { get { return (bool)GetValue(IsPopupOpenProperty); } set { SetValue(IsPopupOpenProperty, value); } }
        public void ShowPopup() { IsPopupOpen = true; }
        public void ClosePopup() { IsPopupOpen = false; }
    }

    /// <summary>A drop-down editor that picks from items.</summary>
    public class LookUpEditBase : PopupBaseEdit {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase), new FrameworkPropertyMetadata(null));
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
    }

    /// <summary>A combo box editor.</summary>
    public class ComboBoxEdit : LookUpEditBase {
    }
}

namespace DevExpress.Xpf.Editors.Internal {
    /// <summary>The inner editor of token (tag) combo boxes: its typed text, with a change event.</summary>
    public class TokenEditor : Control {
        private string text = string.Empty;
        public string Text {
            get { return text; }
            set {
                if (text == value) return;
                text = value ?? string.Empty;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler TextChanged;
    }
}

namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>The settings of the editor a grid column edits its cells with.</summary>
    public class BaseEditSettings : DevExpress.Xpf.Core.DXFrameworkContentElement {
    }
}
