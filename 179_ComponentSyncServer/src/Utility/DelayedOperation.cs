using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

namespace ComponentSync.Server.Utility
{
	/// <summary>
	/// Can be used for running delayed operation in the main thread.
	///  It can be useful when you shouldn't do the operation in the current
	///  call stack, and UI should be updated before.
	/// </summary>
	public class DelayedOperation
	{
		public delegate void Procedure();
		
		private readonly Procedure procedure;
		private Timer timer;
		private int defaultInterval;
		private readonly object syncRoot = new object();

		public DelayedOperation(Procedure procedure, int milliseconds)
		{
			this.procedure = procedure;
			this.defaultInterval = milliseconds;
		}
	
		public DelayedOperation(Procedure procedure)
			: this(procedure, 100)
		{}
		
		public bool IsScheduled
		{
			get { return timer != null; }
		}
		
		/// <summary>
		/// Any pending run is cancelled first, so the delay always counts from the latest call.
		/// </summary>
		public void Schedule()
		{
			if (IsScheduled)
			{
				Cancel();
			}
			
			Timer.Start();
		}
		
		/// <summary>
		/// The new interval also applies to later calls to Schedule().
		/// </summary>
		public void Schedule(int milliseconds)
		{
			defaultInterval = milliseconds;
			Schedule();
		}
		
		public void Cancel()
		{
			lock (syncRoot)
			{
				if (timer == null)
				{
					return;
				}
			
				timer.Stop();
				timer.Elapsed -= OnTimerElapsed;
				timer.Dispose();
				timer = null;
			}
		}
		
		private Timer Timer
		{
			get
			{
				lock (syncRoot)
				{
					if (timer == null)
					{
						// AutoReset is false, so the timer fires once per schedule.
						timer = new Timer { Interval = defaultInterval, AutoReset = false };
						timer.Elapsed += OnTimerElapsed;
					}
						
					return timer;
				}
			}
		}
		
		/// <summary>
		/// This runs on a timer thread. Clearing the timer first lets the procedure schedule again.
		/// Invoke blocks until the UI thread has run the procedure, and nothing runs when there is
		/// no Application.
		/// </summary>
		private void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{         
			Cancel();

            if (Application.Current != null)
			{
               Application.Current.Dispatcher?.Invoke(procedure, DispatcherPriority.Normal);
			}
		}
	}
}
