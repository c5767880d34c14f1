using System;
using RD = RT_CommonInterfaces;

namespace Melnotro.TemplateManager.Common.Interfaces
{
	/// <summary>
	/// An asynchronous template load (TemplatesAsyncResult): its state, its error and the templates
	/// read so far; the options page drops its callback when it starts another load.
	/// </summary>
	public interface ITemplatesAsyncResult
	{
		bool IsDone();
		bool IsSuccess();
		string ErrorMessage();
		RD.IInterfaces TemplateList();
		void CancelCallback();
	}
}
