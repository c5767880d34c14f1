/*
 * An append-only list of wrapped entities that serves IRegionEntityList by index and count; items
 * keep the order in which they were added.
 */
namespace Melnotro.Dxf.Tools
{
    using RT_ExpImpDxf;
    using System.Collections.Generic;

    class RegionEntityList : IRegionEntityList
    {
        private List<IAcadEntity> original = new List<IAcadEntity>();

        public void Add(IAcadEntity argValue)
        {
            original.Add(argValue);
        }

        public IAcadEntity Get(int argIndex)
        {
            return original[argIndex];
        }

        public int GetCount()
        {
            return original.Count;
        }
    }
}
