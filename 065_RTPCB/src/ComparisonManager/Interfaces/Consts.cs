/*
 * Empty class with only a public parameterless constructor and no members.
 */
using BasicTypes;


namespace ComparisonManager.Interfaces
{
    public class Consts
    {
        public Consts(){}
    }
}
