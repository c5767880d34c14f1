/*
 * A forward-only cursor over a caller-supplied list of found objects, each paired with a physical
 * document name. The list is held by reference, not copied. The position starts at the first
 * record, and the accessors read the current pair, so they must not be called once EoF is true.
 */
using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace
{
    public class FoundObjects : RT_SchDataModel.IFoundObjects
    {
        private readonly List<(IGraphicalObject, string)> foundObjects;
        private int currentRecord;

        public FoundObjects(List<(IGraphicalObject, string)> foundObjects)
        {
            this.foundObjects = foundObjects;
        }

        public void Next()
        {
            currentRecord++;
        }

        public bool EoF()
        {
            // Uses equality, so calling Next past the end means EoF never becomes true again.
            return currentRecord == foundObjects.Count;
        }

        public Rt_Schematic.ISch_GraphicalObject GraphicalObject()
        {
            return foundObjects[currentRecord].Item1 as Rt_Schematic.ISch_GraphicalObject;
        }

        public string PhysicalDocumentName()
        {
            return foundObjects[currentRecord].Item2;
        }
    }
}
