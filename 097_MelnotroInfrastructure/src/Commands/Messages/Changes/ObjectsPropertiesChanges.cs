/*
 * Groups change records per object, creating an ObjectPropertiesChanges on first sight of each
 * object. AddChange matches the callback that CommandContext passes to message factories.
 */
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Commands.Messages.Changes;

public class ObjectsPropertiesChanges
{
    /// <summary>
    /// Keys use the dictionary's default equality for object, that is, the objects' own Equals and
    /// GetHashCode.
    /// </summary>
    private readonly Dictionary<object, ObjectPropertiesChanges> objectsChanges = new();

    public IReadOnlyDictionary<object, ObjectPropertiesChanges> ObjectsChanges => objectsChanges;

    public void AddChange(object obj, PropertyChangeInfo changeInfo, string propertyName)
    {
        if (!objectsChanges.TryGetValue(obj, out var changes))
        {
            changes = new ObjectPropertiesChanges();
            objectsChanges.Add(obj, changes);
        }

        changes.AddChange(changeInfo, propertyName);
    }
}
