/*
 * Yields objects moved with a main object in a document, optionally the selection.
 */
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Interfaces;

public interface IMovedObjectProvider
{
    public IEnumerable<IGraphicalObject> MovedObjects(ISchDocument document, IGraphicalObject mainObject, bool moveSelection);
}
