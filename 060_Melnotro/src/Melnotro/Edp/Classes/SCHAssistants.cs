/*
 * Notification objects handed to schematic assistants. Each carries an integer code. One subclass
 * adds a list of graphical objects that callers can fill and clear, and the other holds a single
 * object fixed at construction.
 */
namespace Melnotro.Edp.Classes;

using SCHInterfaces;
using System.Collections.Generic;

public class AssistantNotification : IAssistantNotification
{
    private readonly int code;
    
    public  AssistantNotification(int code) => this.code = code;
        
    public int GetState_Code() => code;
}

public class EditObjectListNotification(int code) : AssistantNotification(code), IEditObjectListNotification
{
    private readonly List<IGraphicalObject> objects = [];
        
    public int GetState_ObjectsCount() => objects.Count;
        
    /// <summary>
    /// An index outside 0 to count-1 throws, as List indexing does.
    /// </summary>
    public IGraphicalObject GetState_Object(int index) => objects[index];
        
    public virtual void Clear() => objects.Clear();
        
    public virtual void AddObject(IGraphicalObject obj) => objects.Add(obj);
}

public class EditObjectNotification(int code, IGraphicalObject graphicalObject) : AssistantNotification(code), IEditObjectNotification
{
    public IGraphicalObject GetState_GraphicalObject() => graphicalObject;
}
