/*
 * Carries the outcome of an asynchronous template request: a template list, done and success
 * flags, an error message and a callback. SetSuccess or SetError marks the result done and passes
 * this object to the callback, unless CancelCallback has cleared it.
 */
using System;
using Melnotro.TemplateManager.Common.Interfaces;
using RD = RT_CommonInterfaces;

namespace Melnotro.TemplateManager.Common
{
	public class TemplatesAsyncResult : ITemplatesAsyncResult
	{
		private bool isDone;
		private bool isSuccess;
		private string errorMessage;
		private Action<ITemplatesAsyncResult> callback;

		private RD.IInterfaces templateList = new DXP.ADInterfaces();

		public TemplatesAsyncResult(Action<ITemplatesAsyncResult> callback)
		{
			this.callback = callback;
		}

		public void CancelCallback()
		{
			callback = null;
		}

		public string ErrorMessage()
		{
			return errorMessage;
		}

		public bool IsDone()
		{
			return isDone;
		}

		public bool IsSuccess()
		{
			return isSuccess;
		}

		public RD.IInterfaces TemplateList()
		{
			return templateList;
		}

		public void SetSuccess()
		{
			isDone = true;
			isSuccess = true;

			DoCallback();
		}

		public void SetError(string errorMessage)
		{
			isDone = true;
			isSuccess = false;
			this.errorMessage = errorMessage;
			// On error the list is emptied before the callback runs, so a failed result never
			// exposes partial templates.
			templateList.Clear();

			DoCallback();
		}

		private void DoCallback()
		{
			callback?.Invoke(this);
		}
	}
}
