using System;

namespace Workflow.EDA
{
	/// <summary>
	/// A failed step of the publish (export, wait, download, results upload), with its cause.
	/// </summary>
	public class EdaPublishException : Exception
	{
		public EdaPublishException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
