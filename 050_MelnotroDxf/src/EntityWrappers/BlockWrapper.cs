/*
 * Wraps a block table record for the IAcadBlock interface. Its entities are opened and wrapped by
 * type only when first asked for by index or count, and the resulting wrappers stay cached until
 * Dispose. Spline counting walks the record again on each call and descends into nested block
 * references. Dispose releases the cached wrappers, which release their entities, and then the
 * record itself.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using System;
    using System.Collections.Generic;
    using Teigha.DatabaseServices;
    using Tools;

    public class BlockWrapper : IAcadBlock, IDisposable
    {
        private BlockTableRecord original;
        /// <summary>
        /// Null until FillEntityList runs, and null again after Dispose; once disposed, the wrapper
        /// must not be used.
        /// </summary>
        private List<BaseEntityWrapper> entities;

        public BlockWrapper(BlockTableRecord original)
        {
            this.original = original;
        }

        public void Dispose()
        {
            if (entities != null)
            {
                foreach (BaseEntityWrapper entity in entities)
                {
                    entity.Dispose();
                }
                entities = null;
            }

            original?.Dispose();
            original = null;
        }

        /// <summary>
        /// The index follows the record's enumeration order; outside 0 to GetItemsCount()-1 the
        /// list throws.
        /// </summary>
        public IAcadEntity GetItem(int argIndex)
        {
            if (entities == null)
            {
                FillEntityList();
            }
            return entities[argIndex];
        }

        public int GetItemsCount()
        {
            if (entities == null)
            {
                FillEntityList();
            }
            return entities.Count;
        }

        public string GetName()
        {
            return original.Name;
        }

        public double GetOriginX()
        {
            return original.Origin.X;
        }

        public double GetOriginY()
        {
            return original.Origin.Y;
        }

        public int GetSplineCount()
        {
            return GetSplineCount(original);
        }

        /// <summary>
        /// Counts splines placed directly in the block plus, recursively, those inside every
        /// referenced block, once per reference: a block with one spline and two references to a
        /// block holding three gives 7.
        /// </summary>
        private int GetSplineCount(BlockTableRecord block)
        {
            int counter = 0;
            foreach (ObjectId objectId in block)
            {
                using (DBObject dbObject = objectId.GetObject(OpenMode.ForRead))
                {
                    if (dbObject is Spline)
                    {
                        counter += 1;
                    }
                    else if (dbObject is BlockReference reference)
                    {
                        using (BlockTableRecord refBlock = (BlockTableRecord)reference.BlockTableRecord.GetObject(OpenMode.ForRead))
                        {
                            counter += GetSplineCount(refBlock);
                        }
                    }
                }
            }
            return counter;
        }

        private void FillEntityList()
        {
            entities = new List<BaseEntityWrapper>();
            foreach (var objectId in original)
            {
                // Entities stay open because their wrappers keep them and later dispose them;
                // other objects are disposed here at once.
                var dbObject = objectId.GetObject(OpenMode.ForRead);
                if (dbObject is Entity entity)
                {
                    entities.Add(EntityWrapper.WrapTypedEntity(entity));
                }
                else
                {
                    dbObject.Dispose();
                }
            }
        }
    }
}
