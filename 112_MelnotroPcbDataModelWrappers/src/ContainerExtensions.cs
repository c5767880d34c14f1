/*
 * Lets a Container be enumerated in C# by walking an iterator from First until Next returns null,
 * casting each item to the requested type. The GetEnumerator extension lets foreach run on a
 * Container directly. Because AsEnumerable is an iterator method, no native iterator is requested
 * until enumeration starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AbstractContainer_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public static class ContainerExtensions
    {
        public static System.Collections.Generic.IEnumerable<Type> AsEnumerable<Type>(this Container container) where Type : ContainedObject
        {
            if (container == null)
                yield break;

            // Position is held by this iterator, fetched at the first MoveNext. A null container
            // or a null iterator gives an empty sequence.
            ContainerIterator it = container.CreateIterator();
            if (it == null)
                yield break;

            ContainedObject currentItem = it.First();
            while (currentItem != null)
            {
                // If an item is not of Type, this cast throws InvalidCastException partway through
                // the enumeration.
                yield return (Type)currentItem;
                currentItem = it.Next();
            }
        }

        public static IEnumerator<ContainedObject> GetEnumerator(this Container container)
        {
            return AsEnumerable<ContainedObject>(container).GetEnumerator();
        }

        public static System.Collections.IEnumerator GetEnumeratorNonGeneric(this Container container)
        {
            return AsEnumerable<ContainedObject>(container).GetEnumerator();
        }

        public static T First<T>(this ContainerIterator contained) where T : ContainedObject
        {
            return (T)contained.First();
        }

        public static T Next<T>(this ContainerIterator contained) where T : ContainedObject
        {
            return (T)contained.Next();
        }
    }
}
