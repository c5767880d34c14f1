/*
 * Shows a project's BOM issues page inside a hosted browser. InitializeComponents must run first:
 * it creates the browser and sets a session cookie for the page URL. Initialize then navigates the
 * browser to that page.
 */
using System;
using System.Windows.Forms.Integration;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;

namespace Melnotro.Altimade.UI.ViewModels
{
    public class BomIssuesViewModel : ViewModelBase
    {
        private readonly IRepository repository;

        private readonly IProjectInfo projectInfo;

        private IWebBrowserModel webBrowserModel;

        public BomIssuesViewModel(IRepository repository, IProjectInfo projectInfo)
        {
            this.repository = repository;
            this.projectInfo = projectInfo;
        }

        public void InitializeComponents(WindowsFormsHost host)
        {
            webBrowserModel = repository.CreateWebBrowser(host);

            var bomUrl = new Uri(repository.GetBomIssuesUrl(projectInfo));
            var sessionId = repository.GetSessionId();
            // Unix time in whole seconds, one minute from now, so the cookie expires soon after it
            // is set; for example, 1,000,000 s after the epoch gives 1,000,060.
            long expTs = (long)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).Add(TimeSpan.FromMinutes(1))).TotalSeconds;
            this.webBrowserModel.SetCookie(bomUrl.AbsoluteUri, "ALU_SID_2", sessionId, false, false, true, expTs);
        }

        public override void Initialize(object options = null)
        {
            var bomUrl = repository.GetBomIssuesUrl(projectInfo);
            // Does nothing if InitializeComponents has not yet created the browser.
            webBrowserModel?.NavigateTo(bomUrl);
        }
    }
}
