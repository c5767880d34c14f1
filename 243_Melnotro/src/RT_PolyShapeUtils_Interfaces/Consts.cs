/*
 * Declares one public double constant, Epsilon, equal to 0.00001.
 */
namespace RT_PolyShapeUtils_Interfaces
{
    public class Consts
    {
        #region Consts

        public const double Epsilon = 0.00001;

        #endregion
    }
}
