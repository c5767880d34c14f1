/*
 * Six conductor roughness models numbered 0 to 5 in declaration order, bracketed by First and
 * Last.
 */
namespace RT_PCB
{
    public enum TRoughnessModelType : byte
    {
        /// <summary>
        /// No roughness is 0, so a zeroed field selects no roughness model.
        /// </summary>
        RoughnessModel_NoRoughness,
        RoughnessModel_MHammerstad,
        RoughnessModel_HuraySnowball,
        RoughnessModel_MGroiss,
        RoughnessModel_Hemispherical,
        RoughnessModel_HurayBracken,
    }

    public static class TRoughnessModelTypeConsts
    {
        public const TRoughnessModelType First = TRoughnessModelType.RoughnessModel_NoRoughness;
        public const TRoughnessModelType Last = TRoughnessModelType.RoughnessModel_HurayBracken;
    }
}
