/*
 * Token combo box editor that reports its current text through OnTokenTextChanged, once for every
 * TextChanged of the inner TokenEditor and again when Delete or Backspace is pressed.
 */
using System;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Internal;

namespace Melnotro.ProjectDialogs.UI.Controls.ComboTokenLookup;

public class TextChangedEventArg : EventArgs
{
    public TextChangedEventArg(string text)
    {
        Text = text;
    }

    public string Text { get; }
}

public class ComboTokenLookup : ComboBoxEdit
{
    public event EventHandler<TextChangedEventArg> OnTokenTextChanged; 

    protected override void OnEditCoreAssigned()
    {
        base.OnEditCoreAssigned();

        // The handler is added only when the edit core is a TokenEditor, while the key handler
        // below casts EditCore to TokenEditor directly.
        if (EditCore is TokenEditor tokenEditor)
        {
            tokenEditor.TextChanged += TextChangedHandler;
        }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        base.OnPreviewKeyDown(e);
        
        if (e.Key == Key.Delete || e.Key == Key.Back)
        {
            // Delete and Backspace report the text as it stands at key-down, in addition to the
            // TextChanged notifications.
            OnTokenTextChanged?.Invoke(this, new TextChangedEventArg(((TokenEditor)EditCore).Text));
        }
    }

    private void TextChangedHandler(object sender, EventArgs e)
    {
        OnTokenTextChanged?.Invoke(this, new TextChangedEventArg(((TokenEditor)EditCore).Text));
    }
}
