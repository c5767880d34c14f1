/*
 * Adapts the async callback interface to a delegate: HandleResult passes each result object
 * straight to the action given at construction.
 */
using System;
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Melnotro.Edp.Classes.Utils
{
	[ClassInterface( ClassInterfaceType.AutoDispatch )]
	public class AsyncCallbackDxp : IEDM_AsyncCallback
	{
		private readonly Action<object> setResult;

		public AsyncCallbackDxp(Action<object> setResult)
		{
			this.setResult = setResult;
		}

		public void HandleResult(IEDM_AsyncResult argResult)
		{
			setResult(argResult);
		}
	}
}
