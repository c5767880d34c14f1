/*
 * Extends the code-only notification with an ordered, growable list of graphical objects that
 * callers fill through AddObject, empty through Clear and read back by count and index.
 */
using System.Collections.Generic;
using SCHInterfaces;

#nullable enable
namespace Melnotro.Har.Base.AssistantNotifications;

public class EditObjectListAssistantNotification : AssistantNotification, IEditObjectListNotification,
    IAssistantNotification
{
    private readonly List<IGraphicalObject> objectsList = new ();

    public EditObjectListAssistantNotification(int code) : base(code)
    {
    }

    public int GetState_ObjectsCount()
    {
        return objectsList.Count;
    }

    /// <summary>
    /// Indexes straight into the list, so an index outside zero to count minus one throws instead
    /// of returning null.
    /// </summary>
    public IGraphicalObject GetState_Object(int index)
    {
        return objectsList[index];
    }

    public void AddObject(IGraphicalObject argObject)
    {
        objectsList.Add(argObject);
    }

    public void Clear()
    {
        objectsList.Clear();
    }
}
