/*
 * Empty class with only a public parameterless constructor and no members.
 */
using BasicTypes;
using Rt_Wave;


namespace Changes.Interfaces
{
    public class Consts
    {
        public Consts(){}
    }
}
