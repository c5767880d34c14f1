/*
 * Adapts the WPF-hosting edit form to the DXP editor-view contract, keeping a typed reference to
 * its document. The document reads and replaces its MainViewModel through this view, which
 * forwards to the form's DataContext.
 */
using ComponentSync.Server.ViewModels;
using DXP;
using RT_ClientServerInterface;

namespace ComponentSync.Server.ServerDocument
{
	public class ComponentSyncServerDocumentView: ServerDocumentEditorView
	{
		public ComponentSyncServerDocument Document { get; }

		public ComponentSyncServerDocumentView(string viewName, ComponentSyncServerDocument document)
			: base(new ComponentSyncServerEditForm(), viewName, document)
		{
			Document = document;
		}

		public ComponentSync.Server.ViewModels.MainViewModel MainViewModel
		{
			get => ((ComponentSyncServerEditForm)Form).MainViewModel;
			set => ((ComponentSyncServerEditForm)Form).MainViewModel = value;
		}

		public override void SetFocus()
		{
			if (!Form.Focused)
				Form.Focus();
		}
	}
}
