/*
 * Marks a failure inside the completion handler, so Publish rethrows it instead of reporting it
 * again.
 */
using System;

namespace Workflow.EDA
{
	public class PublishCompletedHandlerException: Exception
	{
		public PublishCompletedHandlerException() : base()
		{
		}

		public PublishCompletedHandlerException(string message) : base(message)
		{
		}

		public PublishCompletedHandlerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
