/*
 * Holds one constant, cUnknownPCharLength, set to the sentinel -1.
 */
namespace RT_ParameterList
{
    public class Consts
    {
        public const int cUnknownPCharLength = -1;
    }
}
