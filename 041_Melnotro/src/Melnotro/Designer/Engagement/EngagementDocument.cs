/*
 * Server document for the engagement page that hosts a Browser for the module's website inside an
 * editor view, and reports a fixed process address and caption for navigation.
 */
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Designer.Engagement
{
    internal class EngagementDocument : DXP.ServerDocument, INavigateAttributes
    {
        public Browser Browser { get; }

        public EngagementDocument(EngagementModule argServerModule, string argKind, string argFileName)
            : base(argServerModule, argKind, argFileName)
        {
            var webSite = argServerModule.Website;

            // With no resolved website the document cannot be built; the module's
            // NewDocumentInstance logs this exception and returns null.
            if (webSite == null)
            {
                throw new System.InvalidOperationException();
            }

            Browser = new Browser(webSite);
            var form = new DXP.ServerEditorForm();
            var externalForm = new DXP.ExternalFormComponent(form);
            externalForm.SetExternalForm(Browser.Form);
            var view = new DXP.ServerDocumentEditorView(form, EngagementConsts.Engagement, this);
            AddView(view);
        }

        public string GetAddress()
        {
            // Uses the same command and parameters as EngagementConsts, so IsSameAddress matches
            // the document's own open command.
            return "DXPProcess://WorkspaceManager:OpenObject?ObjectKind=NewAnything|Kind=Engagement";
        }

        public string GetCaption()
        {
            return EngagementConsts.DocumentTitle;
        }

        public bool IsSameAddress(string argnAddress)
        {
            // A null address compares as false; otherwise the match ignores case.
            return argnAddress?.Equals(GetAddress(), StringComparison.OrdinalIgnoreCase) ?? false;
        }

        public bool SupportsProtocol(string argProtocol)
        {
            return false;
        }
    }
}
