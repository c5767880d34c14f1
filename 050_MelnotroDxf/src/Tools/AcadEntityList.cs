namespace Melnotro.Dxf.Tools
{
    using System.Collections.Generic;
    using RT_ExpImpDxf;

    /// <summary>
    /// The acad entity list.
    /// </summary>
    internal class AcadEntityList : IAcadEntityList
    {
        /// <summary>
        /// The original.
        /// </summary>
        private readonly List<IAcadEntity> original = new List<IAcadEntity>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AcadEntityList"/> class.
        /// </summary>
        /// <param name="original">The original.</param>
        public AcadEntityList(List<IAcadEntity> original)
        {
            // The caller's list replaces the empty default and is kept by reference, so later
            // additions by the caller are visible.
            this.original = original;
        }

        /// <summary>
        /// The get.
        /// </summary>
        /// <param name="argIndex">The arg index.</param>
        /// <returns>The <see cref="IAcadEntity"/>.</returns>
        public IAcadEntity Get(int argIndex)
        {
            // No bounds check; an index outside 0..Count-1 throws from the list itself.
            return this.original[argIndex];
        }

        /// <summary>
        /// The get count.
        /// </summary>
        /// <returns>The <see cref="int"/>.</returns>
        public int GetCount()
        {
            return this.original.Count;
        }
    }
}
