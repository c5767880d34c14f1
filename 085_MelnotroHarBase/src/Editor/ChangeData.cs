/*
 * Holds one model change as an original object and its replacement, where a null replacement marks
 * a deletion. Id and Is<T1> read whichever object still exists.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Layer2Base;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;

namespace Melnotro.Har.Base.Editor;
public class ChangeData<T> :  IChange 
  where T : CoreObject
{
  public T OrgObject { get; }
  ILayer2CoreObject IChange.OrgObject => OrgObject;
  public T? NewObject { get; private set; }
  ILayer2CoreObject? IChange.NewObject => NewObject;

  public ChangeData(T orgObject, T? newObject)
  {
    OrgObject = orgObject;
    NewObject = newObject;
  }

  /// <summary>
  /// A deleted change takes its id from the original object and any other change from the new one,
  /// so the id can still be read after deletion.
  /// </summary>
  public Layer2Id Id => IsDeleted ? OrgObject.Id : NewObject!.Id;
  public bool IsAdded => OrgObject == null;
  public bool IsUpdated => OrgObject != null && NewObject != null;
  public bool IsDeleted => NewObject == null;

  public bool Is<T1>() where T1 : CoreObject => IsDeleted ? OrgObject is T1 : NewObject is T1;

  public void SetNewObject(T newObject)
  {
    NewObject = newObject;
  }
}
