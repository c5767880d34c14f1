using System;

namespace Melnotro.Dxp.Classes
{
	/// <summary>
	/// Disposable class.
	/// </summary>
	public abstract class Disposable :  IDisposable
	{
		/// <summary>
		/// Makes Dispose and the finalizer run the cleanup at most once between them.
		/// </summary>
		private bool disposed = false;

		#region IDisposable Members

		/// <summary>
		/// Protected destructor.
		/// </summary>
		~Disposable()
		{
			if (!this.disposed)
			{
				this.disposed = true;
				// Passes false so overrides release only unmanaged resources; other managed
				// objects may already be finalized.
				Dispose(false);
			}
		}

		/// <summary>
		/// Determines whether this instance has been disposed.
		/// </summary>
		public bool IsDisposed 
		{ 
			get { return this.disposed; } 
		}

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public void Dispose()
		{
			if (!this.disposed)
			{
				this.disposed = true;
				Dispose(true);
				// After an explicit dispose the finalizer has nothing to do, so it is removed from
				// the finalization queue.
				GC.SuppressFinalize(this);
			}
		}

		#endregion

		/// <summary>
		/// Override this method to implement your custom disposal mechanism,
		/// by cleanup up unmanaged resources, etc. 
		/// Make sure to call the base implementation.
		/// </summary>
		/// <param name="disposing">If true, the object is being deterministically disposed (via call to Dispose). 
		/// Otherwise, the object is being non-deterministically disposed (via garbage collection).</param>
		protected virtual void Dispose(bool disposing)
		{
			
		}
	}
}
