/*
 * Holds the module name string "DesignReuse" as a public constant.
 */
namespace Rt_DesignReuse.Interfaces
{
    public class Consts
    {
        public const string DesignReuseServerModuleName = "DesignReuse";
    }
}
