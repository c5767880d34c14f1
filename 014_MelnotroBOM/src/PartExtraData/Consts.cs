/*
 * Shares the parameter name ParameterId as a constant.
 */
namespace Melnotro.BOM.PartExtraData
{
    public static class Consts
    {
        public const string ParameterNameParameterId = "ParameterId";
    }
}
