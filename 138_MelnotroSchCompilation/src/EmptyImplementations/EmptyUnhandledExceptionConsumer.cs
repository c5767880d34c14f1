/*
 * An exception consumer that rethrows every exception it receives instead of handling it.
 */
using Melnotro.Sch.Interfaces.Core;
using System;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Compilation.EmptyImplementations
{
    public class EmptyUnhandledExceptionConsumer : IUnhandledExceptionConsumer
	{
		public void Process(Exception ex)
		{
			throw ex;
		}
	}
}
