/*
 * Shows a scene header by wrapping a BrowserSceneHeaderForm and binding its Header property to a
 * view model that holds the scene caption.
 */
using RT_ClientServerInterface;

using Melnotro.WebAppHost.WinFormsHosting;

namespace Melnotro.WebAppIWebBrowser.Forms
{
    public class BrowserSceneHeaderExternalForm : BrowserExternalForm
    {
        private BrowserSceneHeaderViewModel viewModel;

        public BrowserSceneHeaderExternalForm(string sceneCaption, string sceneName)
            : base(new Forms.BrowserSceneHeaderForm())
        {
            this.viewModel = new BrowserSceneHeaderViewModel(sceneCaption, sceneName);
            // The view model raises no change events, so the bound header shows the caption passed
            // to the constructor.
            this.Frm.DataBindings.Add("Header", viewModel, "Header");
        }

        /// <summary>
        /// A read-only holder whose Header returns the caption, not the scene name.
        /// </summary>
        class BrowserSceneHeaderViewModel
        {
            private string sceneCaption;
            private string sceneName;

            public BrowserSceneHeaderViewModel(string sceneCaption, string sceneName)
            {
                this.sceneCaption = sceneCaption;
                this.sceneName = sceneName;
            }

            public string Header
            {
                get { return sceneCaption; }
            }
        }
    }
}
