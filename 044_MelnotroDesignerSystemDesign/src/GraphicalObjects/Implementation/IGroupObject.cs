/*
 * A group identified by a string key, with untyped items.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface IGroupObject
    {
        string Key { get; }
        IEnumerable<object> Items { get; }
    }
}
