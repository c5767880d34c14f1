/*
 * Base class for shared, reference-counted data blocks. AssignFrom here copies nothing, and
 * subclasses add fields.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class SharedData : RefCountedObject
{
    public virtual void AssignFrom(SharedData source)
	{
	}  
}
