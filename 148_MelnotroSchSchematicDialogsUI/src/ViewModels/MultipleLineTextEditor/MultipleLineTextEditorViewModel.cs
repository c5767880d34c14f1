/*
 * Holds the title and editable text for a multi-line text dialog; Init sets both, and the view can
 * write Text back.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.MultipleLineTextEditor
{
    public sealed class MultipleLineTextEditorViewModel : NotifyPropertyChangedBase
    {
        public string Title { get; private set; }

        public string Text { get; set; }

        public void Init(string title, string text)
        {
            Title = title;
            Text = text;
        }
    }
}
