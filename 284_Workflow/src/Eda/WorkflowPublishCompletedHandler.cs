/*
 * Turns a publish result into a JSON completion event and posts it to the workflow server,
 * wrapping any posting failure.
 */
using System;
using Newtonsoft.Json;

namespace Workflow.EDA
{
	public class WorkflowPublishCompletedHandler: IPublishCompletedHandler
	{
		private readonly WorkflowServerLiaison workflow;

		public WorkflowPublishCompletedHandler(WorkflowServerLiaison workflow)
		{
			this.workflow = workflow;
		}

		public void Handle(EdaPublishData publishData, EdaPublishResult result)
		{
			// An empty item list means the run was an initialisation, not a publish.
			var event_name = publishData.Items.Count == 0 ? "PlmInitialiseComplete" : "PlmPublishComplete";
			// Every status other than Success is reported as "ERROR".
			var status = result.Status == EdaPublishStatus.Success ? "SUCCESS" : "ERROR";
			// Message takes priority, and ErrorMessage is used only when Message is null.
			var message = result.Message ?? result.ErrorMessage;

			var payload = JsonConvert.SerializeObject(new
			{
				event_name,
				status,
				version = "v1.0",
				message,
				requestId = publishData.RequestId,
				taskId = publishData.TaskId
			});
			var url = workflow.CustomWorkflowAddress("/plm/completeEdaPublish");

			try
			{
				workflow.JsonSender.PostJson(url.AbsoluteUri, payload);
			}
			catch (Exception ex)
			{
				throw new PublishCompletedHandlerException("Failed to advance publish process", ex);
			}
		}
	}
}
