using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;
using MultiBoardAssembly.DocumentPanel.Contracts;

namespace CSharpPlugin
{
    /// <summary>
    /// The window of a multi-board assembly panel: a WPF content presenter on the form, whose
    /// content its content selector chooses (the panel's view, or the promotion while that is
    /// active). Written from its callers.
    /// </summary>
    public class MultiBoardAssemblyPanelForm : ServerPanelForm
    {
        private readonly IContentSelector contentSelector;
        private readonly ContentPresenter presenter = new ContentPresenter();

        public MultiBoardAssemblyPanelForm(IContentSelector contentSelector)
        {
            this.contentSelector = contentSelector;
            contentSelector.SetPresenter(presenter);
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = presenter });
        }

        public void SetView(object view)
        {
            presenter.Content = contentSelector.SelectContent(view);
        }
    }
}
