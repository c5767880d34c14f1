/*
 * Keeps a reference count that is safe across threads and calls InternalDispose when the last
 * reference is released.
 */
using System.Threading;

namespace Melnotro.WorkspaceManager.DataModel;

internal class RefCountedObject
{
    private int fRefCount;
	public int RefCount 
	{
        get { return fRefCount; }
	}

    public void AddRef()
	{
        Interlocked.Increment(ref fRefCount);
	} 

    
    public void Release()
    {
        // Disposal happens only when the decrement reaches exactly zero. The count starts at zero,
        // so each AddRef must be matched by one Release.
        if (Interlocked.Decrement(ref fRefCount) == 0)
        {
            InternalDispose();
        }
    }

    protected virtual void InternalDispose()
    {
    }

}
