/*
 * Treats sub-part ids -1 and 0 as special; every other value is ordinary.
 */
namespace Melnotro.Sch.DataModel.Utils
{
    public static class MultiPartUtils
    {
        public static bool IsSpecialSubPartId(int subPartId)
        {
            return subPartId == -1 || subPartId == 0;
        }
    }
}
