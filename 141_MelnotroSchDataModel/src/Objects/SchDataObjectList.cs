using Melnotro.Sch.Interfaces.Objects;
namespace Melnotro.Sch.DataModel.Objects
{
    using System.Collections.Generic;
    using Interfaces;
    using RT_SchDataModel;

    /// <summary>
    ///     Implementation of the list of SchDataObjects.
    /// </summary>
    public class SchDataObjectList : ISchDataObjectList, ISchDataObjectsListOwner
    {
        /// <summary>
        /// Keeps insertion order, which gives the save indices that owners refer to.
        /// </summary>
        private List<ISchDataObject> list;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public SchDataObjectList()
        {
            list = new List<ISchDataObject>();
        }

        /// <summary>
        ///     Adds object to the list.
        /// </summary>
        /// <param name="argObject">Object to add.</param>
        public void Add(ISchDataObject argObject)
        {
            list.Add(argObject);
        }

        /// <summary>
        ///     Clears all objects from the list.
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        ///     Returns list length.
        /// </summary>
        /// <returns>List length.</returns>
        public int Count()
        {
            return list.Count;
        }

        /// <summary>
        ///     Deletes object by it's list index.
        /// </summary>
        /// <param name="argIndex">Object's index.</param>
        public void Delete(int argIndex)
        {
            list.RemoveAt(argIndex);
        }

        /// <summary>
        ///     Returns object by it's list index.
        /// </summary>
        /// <param name="argIndex">Object's index.</param>
        /// <returns>Object.</returns>
        public ISchDataObject Get(int argIndex)
        {
            // An out-of-range index returns null instead of throwing.
            if ((argIndex < 0) || (argIndex >= list.Count))
            {
                return null;
            }

            return list[argIndex];
        }

        /// <summary>
        ///     Returns object's index.
        /// </summary>
        /// <param name="argObject">Object.</param>
        /// <returns>Object's index.</returns>
        public int IndexOf(ISchDataObject argObject)
        {
            // Returns -1 when the object is absent.
            return list.IndexOf(argObject);
        }

        /// <summary>
        ///     Inserts object at index.
        /// </summary>
        /// <param name="argIndex">Index.</param>
        /// <param name="argObject">Object.</param>
        public void Insert(int argIndex, ISchDataObject argObject)
        {
            list.Insert(argIndex, argObject);
        }

        /// <summary>
        ///     Replaces existing object in the list by index.
        /// </summary>
        /// <param name="argIndex">Object's index.</param>
        /// <param name="argObject">Object.</param>
        public void Update(int argIndex, ISchDataObject argObject)
        {
            // An out-of-range index is silently ignored.
            if ((argIndex >= 0) && (argIndex < list.Count))
            {
                list[argIndex] = argObject;
            }
        }

        /// <summary>
        /// Returns the live backing list, so later changes to this list show through it.
        /// </summary>
        public IReadOnlyList<ISchDataObject> GetSchDataObjects()
        {
            return list;
        }
    }
}
