/*
 * Wraps a container's iterator, filtered by an object set, as a fluent and lazily evaluated
 * sequence. Configuration calls must come before Get. Get is meant to be enumerated once, because
 * its finally block destroys the iterator. By default each yielded object is released as COM once
 * enumeration moves past it, so callers must not keep earlier items unless
 * WithSkipReleaseComObject was called.
 */
using System.Collections.Generic;
using Rt_Schematic;

namespace Melnotro.Designer.SystemDesign.External.Sch
{
    /// <summary>
    /// As a struct, each fluent call returns a copy. A flag set through WithSkipReleaseComObject
    /// reaches only that copy and later ones, so Get must be called on the result of the chain.
    /// </summary>
    internal struct SchIterator
    {
        private ISch_BasicContainer container;
        private ISch_Iterator iterator;
        private ISch_BasicContainer currentObject;
        private bool releaseComObject;

        internal SchIterator(ISch_BasicContainer container, TObjectSet set)
        {
            this.container = container;
            iterator = container.SchIterator_Create();
            iterator.AddFilter_ObjectSet(ref set);
            currentObject = null;
            releaseComObject = true;
        }

        internal static SchIterator Create(ISch_BasicContainer container, params TObjectId[] objectIds)
        {
            var objectSet = new Basic.SetWrapper<TObjectId>(objectIds);
            return new SchIterator(container, objectSet);
        }
        
        internal SchIterator OnFirstLevel()
        {
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            return this;
        }

        internal SchIterator OnAllLevels()
        {
            iterator.SetState_IterationDepth(TIterationDepth.eIterateAllLevels);
            return this;
        }

        internal SchIterator OnCurrentPartPrimitives()
        {
            iterator.AddFilter_CurrentPartPrimitives();
            return this;
        }

        internal SchIterator OnCurrentDisplayModePrimitives()
        {
            iterator.AddFilter_CurrentDisplayModePrimitives();
            return this;
        }

        internal SchIterator WithSkipReleaseComObject()
        {
            releaseComObject = false;
            return this;
        }

        internal IEnumerable<ISch_BasicContainer> Get()
        {
            try
            {
                // The setter releases the previous object, so advancing frees the item that was
                // just yielded.
                CurrentObject = iterator.FirstSchObject();
                while (CurrentObject != null)
                {
                    yield return CurrentObject;
                    CurrentObject = iterator.NextSchObject();
                }
            }
            finally
            {
                CurrentObject = null;
                // SchIterator_Destroy takes the field by ref, so the local keeps the reference
                // that is released afterwards.
                var destroyedIterator = iterator;
                container.SchIterator_Destroy(ref iterator);
                ComObjectReleaser.ReleaseComObject(destroyedIterator);
            }
        }

        private ISch_BasicContainer CurrentObject
        {
            get => currentObject;
            set
            {
                if (releaseComObject && currentObject != null)
                {
                    ComObjectReleaser.ReleaseComObject(currentObject);
                }

                currentObject = value;
            }
        }
    }
}
