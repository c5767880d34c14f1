/*
 * An empty class with only a public parameterless constructor.
 */
using System.Runtime;
using System.Security;


namespace rt_basic;

public class Consts
{
    public Consts() { }

}
