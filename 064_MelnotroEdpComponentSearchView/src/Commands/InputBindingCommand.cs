/*
 * A SimpleCommand that also carries a keyboard gesture and a display text built once in the
 * constructor. The modifier part comes first: Control gives "Ctrl+", None gives nothing, and any
 * other value gives its ToString plus "+". The key part is "Del" for Delete and the enum name
 * otherwise. For example, Control with Delete gives "Ctrl+Del", and Control|Shift with F5 gives
 * "Control, Shift+F5".
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.Commands
{
    public class InputBindingCommand : SimpleCommand
    {
        public Key GestureKey { get; }

        public ModifierKeys GestureModifier { get; }

        public string GestureDisplayText { get; }

        public InputBindingCommand(Action execute, Func<bool> canExecute, Key gestureKey, ModifierKeys gestureModifier) : base(execute, canExecute)
        {
            GestureKey = gestureKey;
            GestureModifier = gestureModifier;
            GestureDisplayText = GetModifierDisplayText() + GetGestureKeyDisplayText();
        }

        private string GetGestureKeyDisplayText()
        {
            if (GestureKey == Key.Delete)
            {
                return "Del";
            }
            else
            {
                return GestureKey.ToString();
            }
        }

        private string GetModifierDisplayText()
        {
            switch (GestureModifier)
            {
                case ModifierKeys.Control:
                    return "Ctrl+";
                case ModifierKeys.None:
                    return string.Empty;
            }

            return GestureModifier.ToString() + "+";
        }
    }
}
