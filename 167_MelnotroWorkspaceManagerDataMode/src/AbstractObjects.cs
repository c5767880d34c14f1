/*
 * Adds a list of objects held for destruction to AbstractObject. The list is created on the first
 * AddToObjectsToDestroy, and Reset empties it without disposing its entries.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Classes;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AbstractObjects : AbstractObject
    {
        private List<object> fObjectsToDestroy = null;
        public AbstractObjects(Connective aDocument) : base(aDocument)
        {
        }

        public void AddToObjectsToDestroy(object aObject)
        {
            if (fObjectsToDestroy == null)
            {
                fObjectsToDestroy = new List<object>();
            }

            fObjectsToDestroy.Add(aObject);
        }

        public virtual void Reset()
        {
            if (fObjectsToDestroy != null)
            {
                fObjectsToDestroy.Clear();
            }
        }
    }
}
