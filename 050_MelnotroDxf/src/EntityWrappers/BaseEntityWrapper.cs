/*
 * Base wrapper that holds a Teigha Entity for the IAcadEntity interface and reports its layer and
 * entity name. It owns the entity together with any child entities, so one Dispose call releases
 * them all.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using System;
    using System.Collections.Generic;
    using Teigha.DatabaseServices;
    using Tools;

    public class BaseEntityWrapper : IAcadEntity, IDisposable
    {
        protected List<Entity> ChildEntities { get; private set; } = new List<Entity>();
        private Entity original;

        public BaseEntityWrapper(Entity original)
        {
            this.original = original;
        }

        /// <summary>
        /// Disposes the children first, then the wrapped entity, and nulls both, so a second call
        /// does nothing; after it, Unwrap returns null.
        /// </summary>
        public void Dispose()
        {
            if (ChildEntities != null)
            {
                foreach (Entity entity in ChildEntities)
                {
                    entity.Dispose();
                }
                ChildEntities = null;
            }
            original?.Dispose();
            original = null;
        }

        public string GetEntityName()
        {
            return WrapperAttributeReader.GetEntityName(original);
        }

        public string GetLayer()
        {
            return original.Layer;
        }

        public DBObject Unwrap()
        {
            return original;
        }
    }
}
