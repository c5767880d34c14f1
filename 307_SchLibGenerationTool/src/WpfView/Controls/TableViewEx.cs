/*
 * Extends the DevExpress TableView so that Ctrl+Up and Ctrl+Down run commands taken from its own
 * key bindings, and so that Ctrl+Shift+A skips the grid's default handling. After loading, it
 * scans InputBindings for Control-only Up/Down bindings and stores their commands. On key-down, a
 * successful CommandHelper.TryExecute marks the key handled so the grid does not also navigate;
 * otherwise base handling runs.
 */
using DevExpress.Xpf.Grid;
using SchLibGenerationTool.Common;
using System.Windows;
using System.Windows.Input;

namespace SchLibGenerationTool.WpfView.Controls
{
    public class TableViewEx : TableView
    {
        ICommand ctrlUpCommand;
        ICommand ctrlDownCommand;
        public TableViewEx()
        {
            // The bindings are read on Loaded, after the XAML-declared InputBindings are in place;
            // a repeated Loaded simply rescans and overwrites them.
            Loaded += (sender, e) =>  InitCtrlUpDownCommands();
        }

        private void InitCtrlUpDownCommands()
        {
            foreach (var item in InputBindings)
            {
                var kb = item as KeyBinding;
                // The modifier must be exactly Control, so a binding such as Ctrl+Shift+Up is not
                // picked up.
                if (kb != null && kb.Modifiers == ModifierKeys.Control)
                {
                    switch (kb.Key)
                    {
                        case Key.Up:
                            ctrlUpCommand = kb.Command;
                            break;
                        case Key.Down:
                            ctrlDownCommand = kb.Command;
                            break;
                        default:
                            break;
                    }
                }

            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // HasFlag also matches extra modifiers, so Ctrl+Shift+Up still reaches ctrlUpCommand.
            bool ctrl = e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control);
            bool shift = e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift);
            if (e.Key == Key.A && shift && ctrl)
            {
                return; //avoid using the default behavior (SelectAll columns)				
            }

            // When TryExecute reports false, for example with no stored command, control falls
            // through to the grid's own handling.
            if (e.Key == Key.Up && ctrl && CommandHelper.TryExecute(ctrlUpCommand, null))
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Down && ctrl && CommandHelper.TryExecute(ctrlDownCommand, null))
            {
                e.Handled = true;
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
