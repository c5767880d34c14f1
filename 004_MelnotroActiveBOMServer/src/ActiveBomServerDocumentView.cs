using System;
using Melnotro.ActiveBOM.Server.Views;

namespace Melnotro.ActiveBOM.Server
{
    /// <summary>
    /// The BOM document's editor view: its form holding the main view. Becoming visible is
    /// announced (GettingVisible), so that an update put off while hidden can run.
    /// </summary>
    public class ActiveBomServerDocumentView : DXP.ServerDocumentEditorView
    {
        public ActiveBomServerDocumentView(string viewName, ActiveBomServerDocument document)
            : base(new ActiveBomForm(document.Bom), viewName, document)
        {
            Form.VisibleChanged += (_, _) =>
            {
                if (Form.Visible)
                    GettingVisible?.Invoke(this, EventArgs.Empty);
            };
        }

        public MainDocumentView MainDocumentView => ((ActiveBomForm)Form).DocumentView;

        public bool IsVisible => Form?.Visible == true;

        public event EventHandler GettingVisible;
    }
}
