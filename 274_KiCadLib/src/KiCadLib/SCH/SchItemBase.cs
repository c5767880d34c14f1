/*
 * Base type that gives derived items a settable string Uuid, which starts out null.
 */
namespace KiCadLib.SCH
{
    internal class SchItemBase
    {
        #region Properties

        public string Uuid { get; set; }

        #endregion
    }
}
