/*
 * Grid setting: a size and a flag telling whether the grid is on.
 */
namespace Melnotro.Sch.Base.Settings
{
    #region Grid struct

    public struct Grid
    {
        public int Size;
        public bool On;
    }

    #endregion
}
