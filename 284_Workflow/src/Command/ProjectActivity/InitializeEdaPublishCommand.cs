/*
 * Runs an EDA publish or initialize job against the EIS service and reports the outcome in a
 * message box. Execute resolves the EIS URL through the discovery service. It wires an
 * EdaPublishProcess from an EIS client, a CLI runner and a handler that reports completion to the
 * workflow server, and builds the publish data from the command parameters. It then starts the job
 * and shows a waiting dialog while the job runs. Finally it hides the dialog and picks publish or
 * initialize text by whether any items were given.
 */
namespace Workflow.Command.ProjectActivity
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Melnotro.Controls.Wpf;
    using DXP;
    using EDP;
    using Workflow.Clients;
    using Workflow.EDA;
    using Workflow.Log;
    using Workflow.Properties;
    using Workflow.Util;
    using Workflow.Util.Params;
    using Workflow.ViewModels;
    using Workflow.Views;
    using static Workflow.Util.DXPHelper;

    public class InitializeEdaPublishCommand : AbstractPopupCommand
    {
        private readonly HttpClientFactory httpClientFactory;

        public InitializeEdaPublishCommand(
            BrowserPopupViewModel browserPopupViewModel,
            WorkflowServerLiaison workflowServer,
            HttpClientFactory httpClientFactory)
            : base(browserPopupViewModel, workflowServer)
        {
            this.httpClientFactory = httpClientFactory;
        }

        /// <summary>
        /// Being async void, the call returns to its caller at the first await, and the rest runs
        /// as a continuation that no caller awaits.
        /// </summary>
        public override async void Execute(IServerDocumentView argView, string argParameters)
        {
            Logger.Debug("Executing eda publish command with parameters {0}", argParameters);

            // The URL is null when no discovery service is available; EisClient receives it as is.
            var eisUrl = EDP.Utils.GetDXPServerManager().GetDiscoveryService()?.GetServiceURL("EIS");

            var eisClient = new EisClient(httpClientFactory, eisUrl);
            var xmlUtils = new XmlUtils();
            var process = new EdaPublishProcess(
                eisClient,
                new EdaPublishCliRunner(new EdaCliProvider(), xmlUtils),
                new WorkflowPublishCompletedHandler(WorkflowServer));

            var parametersHelper = new ParametersHelper(argParameters);
            var publishData = EdaPublishData.BuildFromParameters(parametersHelper);

            // The vault check comes after the process and publish data are built, so those are
            // created even when the command is skipped.
            if (WorkflowServer.Vault == null)
            {
                Logger.Debug("Eda publish command skipped: not connected to the vault");
                return;
            }

            var sessionId = WorkflowServer.Vault.GetSessionHandle();
            var userId = WorkflowServer.Vault.GetUserGUID();

            // An empty Items list means an initialize run and selects the Initialize texts; one or
            // more items selects the Publish texts.
            var isPublish = publishData.Items.Count > 0;
            // Yields so Execute returns to its caller before the publish starts.
            await Task.Yield();

            // The job is started before the dialog is created, so it runs while the dialog is
            // being shown.
            var publishTask = process.Publish(sessionId, userId, publishData);

            var dialogViewModel = CreateDialogViewModel();
            var dialogControl = CreateEdaPublishDialog(dialogViewModel);

            try
            {
                // Waits one second before awaiting the job, so the dialog stays up at least that
                // long even when the job finishes at once.
                await Task.Delay(1000);
                var result = await publishTask;
                dialogControl.Hide();
                // Statuses other than Success and Error close the dialog without any message.
                switch (result.Status)
                {
                    case EdaPublishStatus.Success:
                        MessageBox.ShowInfo(isPublish ? Resources.Text_TcEda_PublishSuccess : Resources.Text_TcEda_InitializeSuccess, "Information");
                        break;
                    case EdaPublishStatus.Error:
                        MessageBox.ShowError((isPublish ? Resources.Text_TcEda_PublishFailed : Resources.Text_TcEda_InitializeFailed) + result.ErrorMessage, "Error");
                        break;
                }
            }
            catch (Exception ex)
            {
                dialogControl.Hide();
                Logger.Error(ex);
                // An AggregateException reports every inner message, one per line; other
                // exceptions report their own message.
                var errorString = ex is AggregateException agg ? string.Join(Environment.NewLine, agg.InnerExceptions.Select(i => i.Message)) : ex.Message;
                MessageBox.ShowError((isPublish ? Resources.Text_TcEda_PublishError : Resources.Text_TcEda_InitializeError) + "\n " + errorString, "Error");
            }
        }

        private EdaPublishDialogViewModel CreateDialogViewModel()
        {
            var viewModel = new EdaPublishDialogViewModel()
            {
                Title = Resources.Text_TcEda_Publish_Title,
                WaitTitle = Resources.Text_TcEda_Waiting,
                WaitSubTitle = Resources.Text_TcEda_Publish_Description,
                IsWaiting = true
            };
            return viewModel;
        }

        private EdaPublishDialog CreateEdaPublishDialog(EdaPublishDialogViewModel viewModel)
        {
            var dialog = new EdaPublishDialog(viewModel);
            dialog.Show();
            return dialog;
        }
    }
}
