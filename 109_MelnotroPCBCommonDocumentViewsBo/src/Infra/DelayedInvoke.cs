/*
 * Debounces UI work: each Execute call cancels the pending delay and schedules its action on the
 * calling thread's dispatcher after 200 ms. As a result, calls that come closer together than that
 * normally run only the last action.
 */
using System.Threading.Tasks;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
public static class DelayedInvoke 
{
	private const int DelayMs = 200;
	
	private static CancellationTokenSource tokenSource;
	
	public static void Execute(Action action)
	{			
		tokenSource?.Cancel();
		tokenSource = new CancellationTokenSource();
		
		var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
		
		Task.Delay(DelayMs, tokenSource.Token).ContinueWith(_ => dispatcher.BeginInvoke(action), TaskContinuationOptions.NotOnCanceled);
	}
}
