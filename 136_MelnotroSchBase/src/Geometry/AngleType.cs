/*
 * Classifies an angle as 0 degrees, 90 degrees or any other angle.
 */
namespace Melnotro.Sch.Base.Geometry
{
    #region namespace enums

    public enum AngleType
    {
        eDeg0,
        eDeg90,

        eOther
    }

    #endregion
}
