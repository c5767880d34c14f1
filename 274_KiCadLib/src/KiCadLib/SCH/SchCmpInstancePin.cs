/*
 * Pin item named by the string given to the constructor; the name remains writable afterwards.
 */
namespace KiCadLib.SCH
{
    class SchCmpInstancePin : SchItemBase
    {
        #region Properties......................................................
        public string Name { get; set; }
        #endregion

        #region Constructor.....................................................
        public SchCmpInstancePin(string name)
        {
            Name = name;
        }
        #endregion
    }
}
