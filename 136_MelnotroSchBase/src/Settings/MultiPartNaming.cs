/*
 * Multi-part naming styles: alphabetic, or numeric separated by a dot or a colon.
 */
namespace Melnotro.Sch.Base.Settings
{
    #region namespace enums

    public enum MultiPartNaming
    {
        eAlpha,
        eNumericDotSeparated,
        eNumericColonSeparated,
    }

    #endregion
}
