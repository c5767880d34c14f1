/*
 * Base class for library objects, holding a database id that stays -1 until a caller sets
 * MEFileDbId.
 */
namespace Melnotro.Importers.Expedition
{
    public static class MELibBaseObj
    {
        public abstract class TMELibBaseObj
        {
            private int fMEFileDbId;

            public TMELibBaseObj()
            {
                fMEFileDbId = -1;
            }

            public int MEFileDbId
            {
                get { return fMEFileDbId; }
                set { fMEFileDbId = value; }
            }
        }
    }
}
