using System;
using System.Windows.Input;

namespace VaultExplorer.Common.Wpf.EventArguments
{
    /// <summary>A key pressed in an explorer window (the WPF key event it wraps).</summary>
    public class KeyDownEventArgs : EventArgs
    {
        public KeyDownEventArgs(KeyEventArgs args)
        {
            Args = args;
        }

        public KeyEventArgs Args { get; }

        public Key Key => Args.Key;

        /// <summary>Whether a Ctrl key is held.</summary>
        public bool IsControl => (Keyboard.Modifiers & ModifierKeys.Control) != 0;

        public bool Handled
        {
            get => Args.Handled;
            set => Args.Handled = value;
        }
    }
}
