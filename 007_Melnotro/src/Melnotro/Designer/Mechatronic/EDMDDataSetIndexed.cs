/*
 * Wraps one EDMD data set and answers lookups over the items of its body. Name and id lookups
 * build a dictionary on first use and reuse it afterwards, so items added to the body later are
 * not found through them. Type lookups scan the body items again on every call.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Conversion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Melnotro.Designer.Mechatronic
{
    class EDMDDataSetIndexed
    {
        public IdxSchema2.EDMDDataSet DataSet { get; private set; }

        /// <summary>
        /// Both maps stay null until the first lookup of their kind. Where two items share a name
        /// or id, the one later in body order overwrites the earlier one and is the one returned.
        /// </summary>
        private Dictionary<string, IdxSchema2.EDMDObject> objectsByIds;
        private Dictionary<string, IdxSchema2.EDMDExtensibleObject> objectsByNames;

        public EDMDDataSetIndexed(IdxSchema2.EDMDDataSet dataSet)
        {
            DataSet = dataSet;
        }

        public IdxSchema2.EDMDExtensibleObject FindObjectByName(string name)
        {
            if (objectsByNames == null)
            {
                objectsByNames = new Dictionary<string, IdxSchema2.EDMDExtensibleObject>();
                foreach (var item in DataSet.Body.Items)
                {
                    // Only extensible objects with a non-null name enter the name map; other items
                    // can never be found by name.
                    if (item is IdxSchema2.EDMDExtensibleObject edmdObject)
                    {
                        if (edmdObject.Name != null)
                        {
                            objectsByNames[edmdObject.Name] = edmdObject;
                        }
                        
                    }
                }
            }


            // A null name makes the dictionary lookup throw ArgumentNullException rather than
            // return null.
            if(objectsByNames.TryGetValue(name, out IdxSchema2.EDMDExtensibleObject foundObject))
            {
                return foundObject;
            }

            return null;
        }

        public IdxSchema2.EDMDObject FindObjectById(string id)
        {
            if (objectsByIds == null)
            {
                objectsByIds = new Dictionary<string, IdxSchema2.EDMDObject>();
                foreach (var item in DataSet.Body.Items)
                {
                    if(item.id != null)
                    {
                        objectsByIds[item.id] = item;
                    }
                }
            }


            if (objectsByIds.TryGetValue(id, out IdxSchema2.EDMDObject edmdObject))
            {
                return edmdObject;
            }

            return null;
        }

        public T[] FindObjectsOfType<T>() where T : IdxSchema2.EDMDObject
        {
            // An always-true predicate makes this return every item of type T, or null if there
            // are none.
            return FindObjectsOfType((T x) => { return true; });
        }

        public T[] FindObjectsOfType<T>(Func<T, bool> predicate) where T : IdxSchema2.EDMDObject
        {
            var q = new List<T>();
            foreach(var item in DataSet.Body.Items)
            {
                if(item is T t && predicate(t))
                {
                    q.Add(t);
                }
            }

            // Gives null, not an empty array, when nothing matches, so callers must check for null
            // before using the result.
            if(q.Count == 0)
            {
                return null;
            }

            return q.ToArray();
        }

        /// <summary>
        /// Returns the first match in body order and stops there, or null when no item matches.
        /// </summary>
        public T FindObjectOfType<T>(Func<T, bool> predicate) where T : IdxSchema2.EDMDObject
        {
            foreach (var item in DataSet.Body.Items)
            {
                if (item is T t && predicate(t))
                {
                    return t;
                }
            }
            return null;
        }
    }
}
